/*
 * Runs one weighing scale. It loads its settings from the device configuration's Scale table and
 * saves them back. It starts a hardware communicator, which is serial by default and TCP/IP or OPC
 * by configuration, and turns each DataReceived reading into WeightChanged events, display output
 * and throttled remote status updates. Start wires the communicator, the optional query, log and
 * display timers, digital I/O sensor monitoring and an axle weight saver, and Stop unwires them;
 * Start uses the property values that Load fills in. Readings are compared with the status, weight
 * and device status kept from the previous reading. After a weighing, WeighingComplete switches
 * lights, barriers and the alarm on digital outputs, and timers switch them back.
 */
#region using

using System;
using System.Timers;
using System.Threading;
using System.IO;
using System.Diagnostics;
using System.ComponentModel;
using System.Net;

using TelreTia.Common.Editors;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.AppManagement;
using TelreTia.Devices.Common;

using HttpWebRequest = System.Net.HttpWebRequest;
using HttpWebResponse = System.Net.HttpWebResponse;

#endregion

namespace TelreTia.Devices
{
    #region Scale

    /// <summary>
    /// Within this class Weight is only reset to zero in Start, so the reading handler works on
    /// whatever Weight and ScaleStatus hold when the communicator raises DataReceived.
    /// </summary>
    public class Scale : Device
    {
        #region Properties

        private decimal m_Weight = 0;
        /// <summary>
        /// A nonzero value makes AquireWeight return the two-weight form of ScaleAquiredData.
        /// </summary>
        private decimal m_SecondWeight = 0;
        private ScaleStatuses m_ScaleStatus;
        /// <summary>
        /// These hold the values from the last handled reading, and any difference from the current
        /// ones makes a reading count as a change. Their starting values mean the first reading is
        /// compared against an unstable, disconnected, zero-weight state.
        /// </summary>
        private ScaleStatuses m_PreviousStatus = ScaleStatuses.Unstable;
        private DeviceStatus m_PreviousDeviceStatus = DeviceStatus.Disconnected;
        private decimal m_PreviousWeight = 0;
        private char m_DecimalSeparator = '.';
        /// <summary>
        /// The default unit depends on the running application: kilograms for the weighing system
        /// and tonnes otherwise. Load overwrites both fields from configuration.
        /// </summary>
        private MeasurementUnits m_MeasurementUnit = (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem) ? MeasurementUnits.Kg : MeasurementUnits.Tonn;
        private MeasurementUnits m_DisplayMU = (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem) ? MeasurementUnits.Kg : MeasurementUnits.Tonn;
        private int m_StabilityCount = 3;
        private int m_DecimalsCount = 2;
        private int m_DisplayDecimalsCount = 2;
        private Display m_Display = null;
        private bool m_UseAlternateRead = false;
        /// <summary>
        /// The polling period in milliseconds. Zero disables the query timer and also the blocking
        /// acquire loop in AquireWeight.
        /// </summary>
        private int m_QueryInterval = 0;
        /// <summary>
        /// For this many milliseconds after an AquireWeight command, the query timer holds back its
        /// own query. Load sets it to 0 when the column is missing, which replaces the 3000 default
        /// here.
        /// </summary>
        private int m_QueryTimeout = 3000;
        /// <summary>
        /// The logging period in seconds. Zero disables weight logging.
        /// </summary>
        private int m_LogInterval = 0;
        private string m_WeightID = string.Empty;
        private decimal m_MaxLoad = 0;
        private decimal m_MinLoad = 0;
        private int m_Divisions = 0;
        private bool m_AvailableForWeighings = true;
        private bool m_SplitWeighing = false;

        private DigitalIO m_DigitalIO = null;
        /// <summary>
        /// These are output or input indexes on m_DigitalIO. A negative value means the line is not
        /// used, because SetLights, SetBarriers and SensorsOK only act on indexes &gt;= 0.
        /// </summary>
        private int m_LightIn = -1;
        private int m_LightOut = -1;
        private int m_LightWaitTime = 20; // in seconds;
        private int m_BarrierIn = -1;
        private int m_BarrierOut = -1;
        private int m_BarrierImpulseWaitTime = 3;   // in seconds;
        private int m_Alarm = -1;
        private int m_SensorIn = -1;
        private int m_SensorOut = -1;
        /// <summary>
        /// A snapshot of the DigitalIO inputs, refreshed on each PortsChanged event. While it is
        /// null, SensorsOK reports true.
        /// </summary>
        private bool[] m_DigitalIOInputs = null;

        /// <summary>
        /// These are storage-specific outbound outputs chosen by WeighingComplete, and they replace
        /// LightOut and BarrierOut while they are &gt;= 0. They stay set after the call, so the
        /// timer handlers switch back the same outputs, and they are reset to -1 at the start of
        /// the next WeighingComplete.
        /// </summary>
        private int m_LightOutOverride = -1;
        private int m_BarrierOutOverride = -1;
        /// <summary>
        /// Started by WeighingComplete and stopped by its own Elapsed handler, so each run switches
        /// the outputs back once.
        /// </summary>
        private System.Timers.Timer m_DigitalIOLightTimer = new System.Timers.Timer();
        private System.Timers.Timer m_DigitalIOBarrierImpulseTimer = new System.Timers.Timer();

        private System.Timers.Timer m_QueryTimer = new System.Timers.Timer();
        private System.Timers.Timer m_LogTimer = new System.Timers.Timer();
        /// <summary>
        /// m_DisplayTimer redraws the live weight every DisplayInterval ms. m_DisplayTimer2
        /// rewrites m_ExtraWeight in its place while an override is shown, and m_DisplayTimerEx
        /// ends that override after the requested seconds.
        /// </summary>
        private System.Timers.Timer m_DisplayTimer = new System.Timers.Timer();
        private System.Timers.Timer m_DisplayTimer2 = new System.Timers.Timer();
        private System.Timers.Timer m_DisplayTimerEx = new System.Timers.Timer();
        /// <summary>
        /// Already converted to DisplayMU and formatted when stored, so the timer only writes the
        /// text.
        /// </summary>
        private string m_ExtraWeight = string.Empty;
        /// <summary>
        /// MinValue means no acquire command is pending. AquireWeight stamps the current time here,
        /// and the query timer clears it back to MinValue.
        /// </summary>
        private DateTime m_CommandIssued = DateTime.MinValue;
        /// <summary>
        /// Counts the repeat WeightChanged events sent while a stable reading stays the same. It is
        /// reset to 0 on every change.
        /// </summary>
        private int m_StableSentCount = 0;
        /// <summary>
        /// Built in Start from DisplayDecimalsCount and the device class. It stays empty before
        /// Start, so earlier display writes use default decimal formatting.
        /// </summary>
        private string m_DisplayWeightsFormat = string.Empty;
        private int m_DisplayInterval = 0;
        private bool m_TestMode = false;
        /// <summary>
        /// Set by WeighingComplete and kept for later SetLights and SetBarriers calls, including
        /// the timer-driven switch-back.
        /// </summary>
        private Directions m_TerminalDirection = Directions.Inbound_Outbound;

        /// <summary>
        /// Created only in Start, and only for scales whose name contains "(A)".
        /// </summary>
        CScaleWeightSaver m_ScaleWeightSaver = null;

        /// <summary>
        /// Either 0 or 1: a 1 means the current stable weight or idle heartbeat has already been
        /// sent to UseMyScale.
        /// </summary>
        private int m_UseMyScale_Count = 0;
        private bool m_UseMyScale = false;
        private string m_UseMyScale_Key = "";
        /// <summary>
        /// A single worker, so at most one UseMyScale request runs at a time; UseMyScaleUpdate
        /// drops calls while it is busy.
        /// </summary>
        private BackgroundWorker umsWorker = new BackgroundWorker();


        private int m_iW8Scale_Count = 0;
        private bool m_iW8Scale = false;
        private string m_iW8Scale_Status = "";
        /// <summary>
        /// Filled in Start only when the current company has both iW8 IDs, and otherwise left
        /// empty.
        /// </summary>
        private string iW8_url = string.Empty;

        #endregion

        #region Initialize/Start/Stop/Save

        /// <summary>
        /// Sets up the device as a scale with a serial communicator, which Load replaces for TCP/IP
        /// or OPC configurations.
        /// </summary>
        public Scale()
        {
            DeviceType = DeviceType.Scale;
            DeviceClass = new ScaleClass();
            HardwareCommunicator = new ScaleHardwareSerialCommunicator();

            // Move the Scale table into the device configuration
            ScaleDefinition sd = new ScaleDefinition();
            System.Data.DataTable dt = sd.Tables["Scale"];

            // A DataTable can belong to only one DataSet, so it must be removed from the
            // ScaleDefinition before it can be added to the device configuration.
            sd.Tables.Remove(dt);

            this.DeviceConfiguration.Tables.Add(dt);
        }

        /// <summary>
        /// Copies the first Scale row into properties and resolves the linked DigitalIO and
        /// Display. Many columns fall back to defaults when absent or DBNull, but a few are read
        /// without any check.
        /// </summary>
        public override void Load()
        {
            // Runs first so that FileName and the Device and Scale tables are filled from the
            // stored file.
            base.Load();

            // A device without a file keeps its constructor and field defaults.
            if (this.FileName == null)
                return;

            #region Fill the properties values from the database XML file

            System.Data.DataTable dt = DeviceConfiguration.Tables["Scale"];
            // Enum.Parse throws on a name that is not a CommunicationType member. Any value other
            // than TCPIP or OPC keeps the serial communicator.
            CommunicationType ct = (CommunicationType)Enum.Parse(typeof(CommunicationType), this.DeviceConfiguration.Tables["Device"].Rows[0]["CommunicationType"].ToString());
            if (ct == CommunicationType.TCPIP)
            {
                System.Data.DataTable hct = DeviceConfiguration.Tables["HardwareTCPIPCommunicator"];
                HardwareCommunicator = new ScaleHardwareTCPIPCommunication();
                (HardwareCommunicator as HardwareTCPIPCommunicator).IPAddress = hct.Rows[0]["IPAddress"].ToString();
                (HardwareCommunicator as HardwareTCPIPCommunicator).TCPPort = Convert.ToInt32(hct.Rows[0]["TCPPort"]);
            }
            else if (ct == CommunicationType.OPC)
            {
                System.Data.DataTable hct = DeviceConfiguration.Tables["HardwareOPCCommunicator"];
                HardwareCommunicator = new ScaleHardwareOPCCommunication();
                (HardwareCommunicator as ScaleHardwareOPCCommunication).IPAddress = hct.Rows[0]["IPAddress"].ToString();
                (HardwareCommunicator as ScaleHardwareOPCCommunication).Endpoint = hct.Rows[0]["Endpoint"].ToString();
            }

            // StabilityCount, MeasurementUnit and DecimalSeparator are cast without a DBNull
            // check, so those columns must hold values or Load throws.
            this.StabilityCount = (int)dt.Rows[0]["StabilityCount"];
            this.MeasurementUnit = (MeasurementUnits)Enum.Parse(typeof(MeasurementUnits), dt.Rows[0]["MeasurementUnit"].ToString());
            // When no DisplayMU is stored, the display uses the scale's own unit and no conversion
            // happens.
            this.DisplayMU = (dt.Columns.Contains("DisplayMU") && dt.Rows[0]["DisplayMU"] != DBNull.Value) ? (MeasurementUnits)Enum.Parse(typeof(MeasurementUnits), dt.Rows[0]["DisplayMU"].ToString()) : this.MeasurementUnit;
            this.DecimalSeparator = (char)dt.Rows[0]["DecimalSeparator"];
            this.DecimalsCount = (dt.Columns.Contains("DecimalsCount") && dt.Rows[0]["DecimalsCount"] != DBNull.Value) ? (int)dt.Rows[0]["DecimalsCount"] : 2;
            this.DisplayDecimalsCount = (dt.Columns.Contains("DisplayDecimalsCount") && dt.Rows[0]["DisplayDecimalsCount"] != DBNull.Value) ? (int)dt.Rows[0]["DisplayDecimalsCount"] : 2;
            // A missing value gives true here, while the field starts as false.
            this.UseAlternateRead = (dt.Columns.Contains("UseAlternateRead") && dt.Rows[0]["UseAlternateRead"] != DBNull.Value) ? System.Convert.ToBoolean(dt.Rows[0]["UseAlternateRead"]) : true;
            this.QueryInterval = (dt.Columns.Contains("QueryInterval") && dt.Rows[0]["QueryInterval"] != DBNull.Value) ? (int)dt.Rows[0]["QueryInterval"] : 0;
            this.QueryTimeout = (dt.Columns.Contains("QueryTimeout") && dt.Rows[0]["QueryTimeout"] != DBNull.Value) ? (int)dt.Rows[0]["QueryTimeout"] : 0;
            this.LogInterval = (dt.Columns.Contains("LogInterval") && dt.Rows[0]["LogInterval"] != DBNull.Value) ? (int)dt.Rows[0]["LogInterval"] : 0;
            // MaxLoad, Divisions, AvailableForWeighings, SplitWeighing and UseMyScale are read
            // without a Columns.Contains check, so these columns must exist even when they hold
            // DBNull.
            this.MaxLoad = (dt.Rows[0]["MaxLoad"] != DBNull.Value) ? System.Convert.ToDecimal(dt.Rows[0]["MaxLoad"]) : 0;
            this.MinLoad = (dt.Columns.Contains("MinLoad") && dt.Rows[0]["MinLoad"] != DBNull.Value) ? System.Convert.ToDecimal(dt.Rows[0]["MinLoad"]) : 0;
            this.Divisions = (dt.Rows[0]["Divisions"] != DBNull.Value) ? (int)dt.Rows[0]["Divisions"] : 0;
            this.AvailableForWeighings = (dt.Rows[0]["AvailableForWeighings"] != DBNull.Value) ? System.Convert.ToBoolean(dt.Rows[0]["AvailableForWeighings"]) : true;
            this.SplitWeighing = (dt.Rows[0]["SplitWeighing"] != DBNull.Value) ? System.Convert.ToBoolean(dt.Rows[0]["SplitWeighing"]) : false;
            this.UseMyScale = (dt.Rows[0]["UseMyScale"] != DBNull.Value) ? System.Convert.ToBoolean(dt.Rows[0]["UseMyScale"]) : false;
            this.UseMyScale_Key = dt.Rows[0]["UseMyScale_Key"].ToString();

            // An empty string, as written by Save when no DigitalIO is linked, skips the whole
            // digital I/O block and leaves the indexes at -1.
            if (dt.Rows[0]["DigitalIO"] != DBNull.Value && dt.Rows[0]["DigitalIO"].ToString().Length > 0)
            {
                // The stored value has the device extension removed and is compared with each
                // DigitalIO's Guid string. If nothing matches, DigitalIO keeps its previous value,
                // but the I/O indexes are still loaded.
                foreach (TelreTia.Devices.DigitalIO dio in ScaleLibrary.DigitalIOs.Values)
                    if (dio.Guid.ToString() == dt.Rows[0]["DigitalIO"].ToString().Replace(DevicesLibrary.GetDeviceExtension(), string.Empty))
                    {
                        this.DigitalIO = dio;
                        break;
                    }

                // Inside this block the light and barrier columns are converted without DBNull
                // checks.
                this.LightIn = Convert.ToInt32(dt.Rows[0]["DigitalIOLightIn"]);
                this.LightOut = Convert.ToInt32(dt.Rows[0]["DigitalIOLightOut"]);
                this.LightWaitTime = Convert.ToInt32(dt.Rows[0]["DigitalIOLightWaitTime"]);
                this.BarrierIn = Convert.ToInt32(dt.Rows[0]["DigitalIOBarrierDown"]);
                this.BarrierOut = Convert.ToInt32(dt.Rows[0]["DigitalIOBarrierImpulse"]);
                this.BarrierImpulseWaitTime = Convert.ToInt32(dt.Rows[0]["DigitalIOBarrierImpulseWaitTime"]);

                this.Alarm = (dt.Columns.Contains("DigitalIOAlarm") && dt.Rows[0]["DigitalIOAlarm"] != DBNull.Value) ? System.Convert.ToInt32(dt.Rows[0]["DigitalIOAlarm"]) : -1;
                this.SensorIn = (dt.Columns.Contains("DigitalIOSensorIn") && dt.Rows[0]["DigitalIOSensorIn"] != DBNull.Value) ? System.Convert.ToInt32(dt.Rows[0]["DigitalIOSensorIn"]) : -1;
                this.SensorOut = (dt.Columns.Contains("DigitalIOSensorOut") && dt.Rows[0]["DigitalIOSensorOut"] != DBNull.Value) ? System.Convert.ToInt32(dt.Rows[0]["DigitalIOSensorOut"]) : -1;

                // The wait times are stored in seconds and timers take milliseconds, so for
                // example 20 becomes 20000.
                m_DigitalIOLightTimer.Interval = this.LightWaitTime * 1000;
                m_DigitalIOBarrierImpulseTimer.Interval = this.BarrierImpulseWaitTime * 1000;
            }

            // DisplayInterval is loaded only when a display is linked. Without one it stays 0, so
            // Start creates no display timers.
            if (dt.Rows[0]["Display"] != DBNull.Value && dt.Rows[0]["Display"].ToString().Length > 0)
            {
                foreach (TelreTia.Devices.Display display in ScaleLibrary.Displays.Values)
                    if (display.Guid.ToString() == dt.Rows[0]["Display"].ToString().Replace(DevicesLibrary.GetDeviceExtension(), string.Empty))
                    {
                        this.Display = display;
                        break;
                    }

                this.DisplayInterval = (dt.Columns.Contains("DisplayInterval") && dt.Rows[0]["DisplayInterval"] != DBNull.Value) ? System.Convert.ToInt32(dt.Rows[0]["DisplayInterval"]) : 0;
            }

            #endregion
        }

        /// <summary>
        /// Writes every property into the single Scale row, creating the row if needed, then lets
        /// the base class save.
        /// </summary>
        public override void Save()
        {
            #region Save fill the database XML file

            System.Data.DataTable dt = DeviceConfiguration.Tables["Scale"];
            // A new configuration has no row yet, and every assignment below targets row 0.
            if (dt.Rows.Count == 0)
                dt.Rows.Add(dt.NewRow());

            dt.Rows[0]["StabilityCount"] = this.StabilityCount;
            dt.Rows[0]["MeasurementUnit"] = this.MeasurementUnit;
            dt.Rows[0]["DisplayMU"] = this.DisplayMU;
            dt.Rows[0]["DecimalSeparator"] = this.DecimalSeparator;
            // Linked devices are stored by FileName, and an empty string means none, which Load
            // recognises by the zero length.
            dt.Rows[0]["DigitalIO"] = (this.DigitalIO == null) ? string.Empty : this.DigitalIO.FileName;
            dt.Rows[0]["Display"] = (this.Display == null) ? string.Empty : this.Display.FileName;
            dt.Rows[0]["DigitalIOLightIn"] = this.LightIn;
            dt.Rows[0]["DigitalIOLightOut"] = this.LightOut;
            dt.Rows[0]["DigitalIOLightWaitTime"] = this.LightWaitTime;
            dt.Rows[0]["DigitalIOBarrierDown"] = this.BarrierIn;
            dt.Rows[0]["DigitalIOBarrierImpulse"] = this.BarrierOut;
            dt.Rows[0]["DigitalIOBarrierImpulseWaitTime"] = this.BarrierImpulseWaitTime;
            dt.Rows[0]["DigitalIOAlarm"] = this.Alarm;
            dt.Rows[0]["DigitalIOSensorIn"] = this.SensorIn;
            dt.Rows[0]["DigitalIOSensorOut"] = this.SensorOut;
            dt.Rows[0]["UseAlternateRead"] = this.UseAlternateRead;
            dt.Rows[0]["QueryInterval"] = this.QueryInterval;
            dt.Rows[0]["QueryTimeout"] = this.QueryTimeout;
            dt.Rows[0]["LogInterval"] = this.LogInterval;
            dt.Rows[0]["MaxLoad"] = this.MaxLoad;
            dt.Rows[0]["MinLoad"] = this.MinLoad;
            dt.Rows[0]["Divisions"] = this.Divisions;
            dt.Rows[0]["AvailableForWeighings"] = this.AvailableForWeighings;
            dt.Rows[0]["SplitWeighing"] = this.SplitWeighing;
            dt.Rows[0]["UseMyScale"] = this.UseMyScale;
            dt.Rows[0]["UseMyScale_Key"] = this.UseMyScale_Key;
            dt.Rows[0]["DecimalsCount"] = this.DecimalsCount;
            dt.Rows[0]["DisplayDecimalsCount"] = this.DisplayDecimalsCount;
            dt.Rows[0]["DisplayInterval"] = this.DisplayInterval;

            #endregion

            // Called last, once the Scale row holds the current values.
            base.Save();
        }

        /// <summary>
        /// Starts the communicator and timers, puts the digital outputs into their resting state,
        /// optionally starts the axle weight saver, and registers with and updates the remote
        /// services. Any exception is logged and passed on.
        /// </summary>
        public override void Start()
        {
            try
            {
                // Repeated calls do nothing, which keeps handlers from being attached twice.
                if (this.IsStarted)
                    return;

                // The handler is attached before the communicator starts, so the first reading is
                // not missed.
                HardwareCommunicator.DataReceived += new EventHandler(HardwareCommunicator_DataReceived);
                HardwareCommunicator.Start();
                base.Start();

                // QueryInterval is used directly as milliseconds.
                if (QueryInterval > 0)
                {
                    m_QueryTimer.Interval = QueryInterval;
                    m_QueryTimer.Elapsed += new ElapsedEventHandler(m_QueryTimer_Elapsed);
                    m_QueryTimer.Start();
                }

                if (LogInterval > 0)
                {
                    // LogInterval is in seconds, so for example 60 gives 60000 ms.
                    m_LogTimer.Interval = LogInterval * 1000;
                    m_LogTimer.Elapsed += new ElapsedEventHandler(m_LogTimer_Elapsed);
                    m_LogTimer.Start();
                }

                if (DisplayInterval > 0)
                {
                    m_DisplayTimer.Interval = DisplayInterval;
                    // Removing before adding leaves exactly one handler even if an earlier Start
                    // attached one.
                    m_DisplayTimer.Elapsed -= new ElapsedEventHandler(m_DisplayTimer_Elapsed);
                    m_DisplayTimer.Elapsed += new ElapsedEventHandler(m_DisplayTimer_Elapsed);
                    m_DisplayTimer.Start();

                    m_DisplayTimer2.Interval = DisplayInterval;
                    m_DisplayTimer2.Elapsed -= new ElapsedEventHandler(m_DisplayTimer2_Elapsed);
                    m_DisplayTimer2.Elapsed += new ElapsedEventHandler(m_DisplayTimer2_Elapsed);
                    // Timer2 and TimerEx stay off until DisplayWeight(weight, seconds) starts an
                    // override.
                    m_DisplayTimer2.Enabled = false;

                    m_DisplayTimerEx.Elapsed -= new ElapsedEventHandler(m_DisplayTimerEx_Elapsed);
                    m_DisplayTimerEx.Elapsed += new ElapsedEventHandler(m_DisplayTimerEx_Elapsed);
                    m_DisplayTimerEx.Enabled = false;
                }
                #region DigitalIO

                // A DigitalIO shared with another scale may already be started.
                if (m_DigitalIO != null && !m_DigitalIO.IsStarted)
                    m_DigitalIO.Start();

                // Calling with false puts the lights and barriers in their resting state for the
                // current terminal direction.
                SetLights(false);
                SetBarriers(false);

                // PortsChanged is followed only when a sensor input is configured, and the first
                // snapshot is taken here. Otherwise m_DigitalIOInputs stays null and SensorsOK
                // reports true.
                if (m_DigitalIO != null && (SensorIn >= 0 | SensorOut >= 0))
                {
                    m_DigitalIO.PortsChanged -= new EventHandler(m_DigitalIO_PortsChanged);
                    m_DigitalIO.PortsChanged += new EventHandler(m_DigitalIO_PortsChanged);

                    m_DigitalIOInputs = m_DigitalIO.GetInput();
                }
                #endregion

                // Two device classes get a zero-padded format. With DisplayDecimalsCount 2, a
                // weight of 12.5 shows as "00012.50" on those and as "12.50" on all others, and
                // with 0 decimals the formats are "00000" and "#####0".
                if (DeviceClass.Name.ToLower().Contains("argeo") | DeviceClass.Name.ToLower().Contains("cardinal"))
                    m_DisplayWeightsFormat = "00000" + (DisplayDecimalsCount > 0 ? "." : string.Empty) + new string(System.Convert.ToChar("0"), DisplayDecimalsCount);
                else
                    m_DisplayWeightsFormat = "#####0" + (DisplayDecimalsCount > 0 ? "." : string.Empty) + new string(System.Convert.ToChar("0"), DisplayDecimalsCount);

                this.Weight = 0;
                
                // One device class name turns test mode on. Nothing here turns it off, but the
                // TestMode property can.
                if (DeviceClass.Name.ToLower() == "valvitec")
                    m_TestMode = true;
                
                #region ScaleWeightSaver

                // Any existing saver is stopped first, so a restart never leaves two savers
                // raising events.
                if (this.Name.Contains("(A)"))
                {
                    if (m_ScaleWeightSaver != null)
                    {
                        m_ScaleWeightSaver.Stop();
                        m_ScaleWeightSaver = null;
                    }

                    m_ScaleWeightSaver = new CScaleWeightSaver(this);
                    m_ScaleWeightSaver.AxleWeightAcquired += new EventHandler(m_ScaleWeightSaver_AxleWeightAcquired);
                    m_ScaleWeightSaver.AxleWeightAcquiredDone += new EventHandler(m_ScaleWeightSaver_AxleWeightAcquiredDone);
                    m_ScaleWeightSaver.Start();
                }
                #endregion

                // Runs only while no UseMyScale key is stored. It sends the scale Guid, the
                // company name, the department e-mail and address, the scale name and MaxLoad as a
                // JSON payload in the query string of a GET request.
                if (m_UseMyScale_Key == string.Empty && BOLibrary.CurrentCompany != null)
                {
                    string url = "https://api.weigh-partner.example/scale?payload=";
                    url += "{\"key\":\"" + this.Guid + "\",\"user\":\"" + BOLibrary.CurrentCompany.Name + "\",\"email\":\"" + BOLibrary.CurrentDepartment.Email
                         + "\",\"latitude\":10.000000,\"longitude\":-20.000000,\"address\":\"" + BOLibrary.CurrentDepartment.Address1 + " " + BOLibrary.CurrentDepartment.PostOffice + " " + BOLibrary.CurrentDepartment.State + ", " + BOLibrary.CurrentDepartment.PostCode.Code
                         + "\",\"name\":\"" + this.Name + "\",\"hours\":\"" + string.Empty + "\",\"length\":0,\"capacity\":" + MaxLoad + ",\"cost\":0}";

                    try
                    {
                    HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                    request.ContentType = "application/json";
                    request.Method = "GET";
                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();

                    using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                    {
                        string resultadoPost = reader.ReadToEnd();
                        // On a response containing "valid", the Guid becomes the key, UseMyScale
                        // is switched on and saved, so later Starts skip this registration.
                        if (resultadoPost.Contains("valid"))
                        {
                            m_UseMyScale_Key = this.Guid.ToString();
                            this.UseMyScale = true;
                            this.Save();
                        }
                    }
                    }
                    catch (WebException ex2)
                    {
                        ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, this.Name, ex2.Message, ex2.StackTrace, null, null, string.Empty);
                    }

                }

                // Registers the scale with the iW8 service when the current company has both iW8
                // IDs. A GET on the scale's Guid checks whether the service already knows it.
                if (BOLibrary.CurrentCompany != null && BOLibrary.CurrentCompany.iW8_CompanyId != 0 && BOLibrary.CurrentCompany.iW8_LocationId != 0)
                {
                    iW8_url = "https://api.vendor-cloud.example/api/scales/single/";
                    string url1 = iW8_url + this.Guid.ToString();
                    try
                    {
                        WebRequest request = WebRequest.Create(url1);
                        WebResponse response = request.GetResponse();
                    }
                    catch (WebException ex1)
                    {
                        // Only an HTTP 404 leads to creation. Other web failures are ignored, and
                        // Start goes on.
                        if (ex1.Status == WebExceptionStatus.ProtocolError && ex1.Response != null)
                        {
                            HttpWebResponse response = (HttpWebResponse)ex1.Response;
                            if (response.StatusCode == HttpStatusCode.NotFound)
                            {
                                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(@"https://api.vendor-cloud.example/api/scales/");
                                request.ContentType = "application/json";
                                request.Method = "POST";
                                using (StreamWriter sw = new StreamWriter(request.GetRequestStream()))
                                {
                                    // The timestamps are UTC in ISO 8601 with milliseconds. The
                                    // Weight and Status values are the ones held at Start.
                                    string texto = @"{""RecordCreated"":""" + DateTime.Now.ToUniversalTime().ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fff'Z'") + @""",""CompanyID"":""" + BOLibrary.CurrentCompany.iW8_CompanyId + @""",""LocationID"":""" + BOLibrary.CurrentCompany.iW8_LocationId + @""",""Name"":""" + this.Name + @""",""Unit"":""" + this.MeasurementUnit + @""",""Weight"":""" + this.Weight + @""",""Status"":""" + this.ScaleStatus + @""",""ScaleID"":""" + this.Guid + @""",""LastContact"":""" + DateTime.Now.ToUniversalTime().ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fff'Z'") + @"""}";
                                    sw.Write(texto);
                                    sw.Flush();
                                    sw.Close();
                                }

                                HttpWebResponse resultadoRequisicaoPOST = (HttpWebResponse)request.GetResponse();
                                using (StreamReader reader = new StreamReader(resultadoRequisicaoPOST.GetResponseStream()))
                                {
                                    string resultadoPost = reader.ReadToEnd();
                                }                               
                            }
                        }
                    }


                    // Attaches the worker handler, then sends an initial update with zero weight
                    // and the current status.
                    iw8Worker.DoWork += new DoWorkEventHandler(iW8Scale_DoWork);
                    iW8ScaleUpdate(0, this.ScaleStatus.ToString(), this.MeasurementUnit.ToString(), this.Guid.ToString(), iW8_url);

                }


                if (UseMyScale)
                {
                    // Sends a zero-weight update to announce the scale.
                    umsWorker.DoWork += new DoWorkEventHandler(UseMyScale_DoWork);
                    UseMyScaleUpdate(0, UseMyScale_Key, this.MeasurementUnit.ToString());
                }

                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.SuccessAudit, this.Name, "Scale started", string.Empty, null, null, string.Empty);
            }
            catch (Exception ex)
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, this.Name, ex.Message, ex.StackTrace, null, null, string.Empty);
                throw ex;
            }
        }

        /// <summary>
        /// Stops the timers and communicator, detaches the handlers that Start added, stops the
        /// axle saver and sends final remote updates. Any exception is logged and passed on.
        /// </summary>
        public override void Stop()
        {
            try
            {
                // Stopping a scale that is not started does nothing.
                if (!this.IsStarted)
                    return;

                // The timers are stopped before the communicator is detached, so no query is sent
                // to a stopped communicator.
                m_QueryTimer.Stop();
                m_LogTimer.Stop();
                m_QueryTimer.Elapsed -= new ElapsedEventHandler(m_QueryTimer_Elapsed);

                HardwareCommunicator.DataReceived -= new EventHandler(HardwareCommunicator_DataReceived);
                HardwareCommunicator.Stop();
                base.Stop();

                m_QueryTimer.Elapsed -= new ElapsedEventHandler(m_QueryTimer_Elapsed);
                m_LogTimer.Elapsed -= new ElapsedEventHandler(m_LogTimer_Elapsed);
                m_DisplayTimer.Elapsed -= new ElapsedEventHandler(m_DisplayTimer_Elapsed);
                m_DisplayTimer.Stop();

                m_DisplayTimerEx.Elapsed -= new ElapsedEventHandler(m_DisplayTimerEx_Elapsed);
                m_DisplayTimerEx.Stop();

                if (m_DigitalIO != null && (SensorIn >= 0 | SensorOut >= 0))
                    m_DigitalIO.PortsChanged -= new EventHandler(m_DigitalIO_PortsChanged);

                // After a restart, the first reading is compared against Unstable again.
                m_PreviousStatus = ScaleStatuses.Unstable;

                // The saver is stopped but kept, so the ScaleWeightSaver property still returns
                // it. The next Start replaces it.
                if (m_ScaleWeightSaver != null)
                {
                    m_ScaleWeightSaver.AxleWeightAcquired -= new EventHandler(m_ScaleWeightSaver_AxleWeightAcquired);
                    m_ScaleWeightSaver.AxleWeightAcquiredDone -= new EventHandler(m_ScaleWeightSaver_AxleWeightAcquiredDone);
                    m_ScaleWeightSaver.Stop();
                }

                // Sends a final zero weight, then waits 500 ms so the worker can pick up the
                // request before its DoWork handler is detached. If the worker is busy, the update
                // is dropped.
                if (this.UseMyScale)
                {
                    UseMyScaleUpdate(0, UseMyScale_Key, this.MeasurementUnit.ToString());
                    System.Threading.Thread.Sleep(500);
                    umsWorker.DoWork -= new DoWorkEventHandler(UseMyScale_DoWork);
                }

                if (EDLibrary.TelretiaSyncEnabled)
                {
                    // The status text is sent exactly as written here.
                    iW8ScaleUpdate(0, "Disconected", this.MeasurementUnit.ToString(), this.Guid.ToString(), iW8_url);
                    System.Threading.Thread.Sleep(500);
                    iw8Worker.DoWork -= new DoWorkEventHandler(iW8Scale_DoWork);
                }

                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.SuccessAudit, this.Name, "Scale stopped", string.Empty, null, null, string.Empty);
            }
            catch (Exception ex)
            {
                ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, this.Name, ex.Message, ex.StackTrace, null, null, string.Empty);
                throw ex;
            }
        }

        #endregion

        #region Scale feedback events

        /// <summary>
        /// Also raised with StatusChanged when the axle weight saver reports.
        /// </summary>
        public event ScaleEventHandler WeightChanged;
        /// <summary>
        /// Raised only through PicturesRequested.
        /// </summary>
        public event ScaleEventHandler PicturesRequest;

        #endregion

        #region Scale properties

        public ScaleStatuses ScaleStatus
        {
            get { return m_ScaleStatus; }
            set { m_ScaleStatus = value; }
        }

        public decimal Weight
        {
            get { return m_Weight; }
            set { m_Weight = value; }
        }

        public decimal SecondWeight
        {
            get { return m_SecondWeight; }
            set { m_SecondWeight = value; }
        }

        public string WeightID
        {
            get { return m_WeightID; }
            set { m_WeightID = value; }
        }

        public int StabilityCount
        {
            get { return m_StabilityCount; }
            set { m_StabilityCount = value; }
        }

        public MeasurementUnits MeasurementUnit
        {
            get { return m_MeasurementUnit; }
            set { m_MeasurementUnit = value; }
        }

        public MeasurementUnits DisplayMU
        {
            get { return m_DisplayMU; }
            set { m_DisplayMU = value; }
        }

        public int DecimalsCount
        {
            get { return m_DecimalsCount; }
            set { m_DecimalsCount = value; }
        }

        public int DisplayDecimalsCount
        {
            get { return m_DisplayDecimalsCount; }
            set { m_DisplayDecimalsCount = value; }
        }

        public DateTime CommandIssued
        {
            get { return m_CommandIssued; }
            set { m_CommandIssued = value; }
        }

        public char DecimalSeparator
        {
            get { return m_DecimalSeparator; }
            set { m_DecimalSeparator = value; }
        }

        public bool UseAlternateRead
        {
            get { return m_UseAlternateRead; }
            set { m_UseAlternateRead = value; }
        }

        public int QueryInterval
        {
            get { return m_QueryInterval; }
            set { m_QueryInterval = value; }
        }

        public int QueryTimeout
        {
            get { return m_QueryTimeout; }
            set { m_QueryTimeout = value; }
        }

        public int LogInterval
        {
            get { return m_LogInterval; }
            set { m_LogInterval = value; }
        }

        public decimal MaxLoad
        {
            get { return m_MaxLoad; }
            set { m_MaxLoad = value; }
        }

        public decimal MinLoad
        {
            get { return m_MinLoad; }
            set { m_MinLoad = value; }
        }

        public int Divisions
        {
            get { return m_Divisions; }
            set { m_Divisions = value; }
        }

        public bool AvailableForWeighings
        {
            get { return m_AvailableForWeighings; }
            set { m_AvailableForWeighings = value; }
        }

        public bool TestMode
        {
            get { return m_TestMode; }
            set { m_TestMode = value; }
        }

        public int DisplayInterval
        {
            get { return m_DisplayInterval; }
            set { m_DisplayInterval = value; }
        }

        #region 2011.05.26 - Weighing Indicator

        public bool SplitWeighing
        {
            get { return m_SplitWeighing; }
            set { m_SplitWeighing = value; }
        }

        public int LightIn
        {
            get { return m_LightIn; }
            set { m_LightIn = value; }
        }

        public int LightOut
        {
            get { return m_LightOut; }
            set { m_LightOut = value; }
        }

        public int LightWaitTime
        {
            get { return m_LightWaitTime; }
            set { m_LightWaitTime = value; }
        }

        public int BarrierIn
        {
            get { return m_BarrierIn; }
            set { m_BarrierIn = value; }
        }

        public int BarrierOut
        {
            get { return m_BarrierOut; }
            set { m_BarrierOut = value; }
        }

        public int BarrierImpulseWaitTime
        {
            get { return m_BarrierImpulseWaitTime; }
            set { m_BarrierImpulseWaitTime = value; }
        }

        public int Alarm
        {
            get { return m_Alarm; }
            set { m_Alarm = value; }
        }

        public int SensorIn
        {
            get { return m_SensorIn; }
            set { m_SensorIn = value; }
        }

        public int SensorOut
        {
            get { return m_SensorOut; }
            set { m_SensorOut = value; }
        }

        /// <summary>
        /// True unless a configured sensor input reads false. It is also true when no input
        /// snapshot exists, and when an index is outside the snapshot, because the exception is
        /// caught.
        /// </summary>
        public bool SensorsOK
        {
            get
            {
                try
                {
                    if (m_DigitalIOInputs != null)
                    {
                        bool bSensorsOK = true;

                        if (SensorIn >= 0)
                            if (!m_DigitalIOInputs[SensorIn])
                                bSensorsOK = false;

                        if (SensorOut >= 0)
                            if (!m_DigitalIOInputs[SensorOut])
                                bSensorsOK = false;

                        return bSensorsOK;

                    }
                    else
                        return true;
                }
                catch (Exception)
                {
                    return true;
                }
            }
        }
        #endregion

        #region External devices

        public DigitalIO DigitalIO
        {
            get { return m_DigitalIO; }
            set { m_DigitalIO = value; }
        }

        public Display Display
        {
            get { return this.m_Display; }
            set { this.m_Display = value; }
        }

        public CScaleWeightSaver ScaleWeightSaver
        {
            get { return m_ScaleWeightSaver; }
        }

        #endregion

        public bool UseMyScale
        {
            get { return m_UseMyScale; }
            set { m_UseMyScale = value; }
        }

        public string UseMyScale_Key
        {
            get { return m_UseMyScale_Key; }
            set { m_UseMyScale_Key = value; }
        }

        #endregion

        #region Scale Query methods

        /// <summary>
        /// Sends a gross-weight query each QueryInterval ms, but holds back while an AquireWeight
        /// command is less than QueryTimeout ms old.
        /// </summary>
        void m_QueryTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // For example, with QueryTimeout 3000 and a command issued one second ago, now minus 3
            // s is earlier than the command, so the tick is skipped. With no pending command,
            // MinValue is never later, so the query goes ahead.
            if (System.DateTime.Now.Subtract(new TimeSpan(0, 0, 0, 0, this.QueryTimeout)) < m_CommandIssued)
                return;

            // Clearing the stamp also ends the waiting loop in AquireWeight.
            if (m_CommandIssued > DateTime.MinValue)
                m_CommandIssued = DateTime.MinValue;

            // Any communicator other than the serial one is queried through the TCP/IP class.
            if (this.HardwareCommunicator is ScaleHardwareSerialCommunicator)
                (HardwareCommunicator as ScaleHardwareSerialCommunicator).QueryGross();
            else
                (HardwareCommunicator as ScaleHardwareTCPIPCommunication).QueryGross();
        }

        /// <summary>
        /// Appends the timestamp and weight, tab-separated, to a log file.
        /// </summary>
        void m_LogTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Zero weights are not logged, so an empty scale adds no lines.
            if (this.Weight == 0)
                return;

            // A file under the Logs folder of the application base directory, named after the
            // scale and the year and month, so a new file starts each month.
            string fileName = AppDomain.CurrentDomain.BaseDirectory + "\\Logs\\" + this.Name + " " + DateTime.Now.ToString("yyyy.MM") + ".Log";
            TextWriter logFile = new System.IO.StreamWriter(fileName, true);
            logFile.Write(System.DateTime.Now.ToString() + "\t" + this.Weight + "\r\n");
            logFile.Flush();
            logFile.Close();
        }

        #endregion


        #region Scale Display methods

        /// <summary>
        /// Refreshes the live weight on every tick while no override is shown.
        /// </summary>
        void m_DisplayTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            DisplayWeight();
        }

        /// <summary>
        /// Writes the same preformatted override value on every tick until TimerEx ends it.
        /// </summary>
        void m_DisplayTimer2_Elapsed(object sender, ElapsedEventArgs e)
        {
            this.Display.WriteText(m_ExtraWeight);
        }

        /// <summary>
        /// Ends an override: stops the override writes, resumes the live refresh and stops itself,
        /// so it fires only once per override.
        /// </summary>
        void m_DisplayTimerEx_Elapsed(object sender, ElapsedEventArgs e)
        {
            m_DisplayTimer2.Stop();
            m_DisplayTimer.Start();
            m_DisplayTimerEx.Stop();
        }

        #endregion

        #region Scale Query feedback

        /// <summary>
        /// Handles each reading from the communicator. It raises WeightChanged on changes and for a
        /// few repeats of a stable reading, drives the display, throttles the remote updates, and
        /// stores the values for the next comparison.
        /// </summary>
        void HardwareCommunicator_DataReceived(object sender, EventArgs e)
        {
            // A missing sensor signal replaces any status with Improper before the comparison.
            if (!SensorsOK) this.ScaleStatus = ScaleStatuses.Improper;

            // The non-short-circuit ORs count a reading as changed when the status, weight or
            // device status differs from the last one, or whenever the status is Unstable.
            // Unstable readings therefore raise WeightChanged every time.
            if (m_PreviousStatus != this.ScaleStatus | m_PreviousWeight != this.Weight | HardwareCommunicator.Status != m_PreviousDeviceStatus |
                this.ScaleStatus == ScaleStatuses.Unstable)
            {
                if (WeightChanged != null)
                    WeightChanged(this, new ScaleEventArgs(ScaleEvents.WeightChanged));

                // A change starts the repeat count for the next unchanged stable run from zero.
                m_StableSentCount = 0;

                // With a display timer running, the timer draws instead.
                if (DisplayInterval == 0)
                    DisplayWeight();
            }
            else
            {
                // While nothing changes, a Stable or ZeroCenterStable reading is sent while the
                // count is 0 through 5, so six repeats follow a change and then events stop until
                // the next change.
                if (WeightChanged != null && m_StableSentCount <= 5 && this.ScaleStatus == ScaleStatuses.Stable | this.ScaleStatus == ScaleStatuses.ZeroCenterStable)
                {
                    WeightChanged(this, new ScaleEventArgs(ScaleEvents.WeightChanged));
                    m_StableSentCount++;

                    if (DisplayInterval == 0)
                        DisplayWeight();
                }
            }

            weightSent = false;

            // The iW8 update chain runs its branches in order. A connected, stable, nonzero weight
            // is sent once while the count is 0, and the count becomes 1. A zero weight on an idle
            // device is sent when it differs from the previous weight. A steady zero on an idle
            // device goes to the heartbeat branch. With the count above 0, a stable weight is
            // re-sent in second 0 of each minute. An Unstable reading resets the count so the next
            // stable weight is sent.
            if (EDLibrary.TelretiaSyncEnabled)
            {
                   // Second % 60 == 0 is the same as second 0, because DateTime.Second ranges from
                   // 0 to 59.
                   if (HardwareCommunicator.Status != DeviceStatus.Disconnected && this.ScaleStatus == ScaleStatuses.Stable && this.Weight != 0 && m_iW8Scale_Count < 1)
                    {
                        m_iW8Scale_Count++;
                        iW8ScaleUpdate(this.Weight, "Stable", this.MeasurementUnit.ToString(), this.Guid.ToString(), iW8_url);
                    }
                    else if (this.Weight == 0 && HardwareCommunicator.Status == DeviceStatus.Idle && this.Weight != m_PreviousWeight)
                        iW8ScaleUpdate(this.Weight, "Stable", this.MeasurementUnit.ToString(), this.Guid.ToString(), iW8_url);
                    else if (this.Weight == 0 && HardwareCommunicator.Status == DeviceStatus.Idle)
                    {                    
                        // For a steady idle zero, the first reading in second 0 sends "Idle" and
                        // sets the count to 1. The next reading in that second resets it to 0, so
                        // requests can repeat within the second, and iW8ScaleUpdate drops any made
                        // while the worker is busy.
                        if (DateTime.Now.Second % 60 == 0 && m_iW8Scale_Count < 1)
                        {
                            m_iW8Scale_Count++;
                            iW8ScaleUpdate(this.Weight, "Idle", this.MeasurementUnit.ToString(), this.Guid.ToString(), iW8_url);
                        }
                        else {
                            // Outside second 0, the count goes back to 0 so the next minute's
                            // heartbeat can go out.
                            m_iW8Scale_Count = 0;
                        }

                    }
                    else if (DateTime.Now.Second % 60 == 0 && m_iW8Scale_Count > 0)
                        iW8ScaleUpdate(this.Weight, "Stable", this.MeasurementUnit.ToString(), this.Guid.ToString(), iW8_url);
                    else if (this.ScaleStatus == ScaleStatuses.Unstable)
                        m_iW8Scale_Count = 0;
                
            }

            // Follows the same branch order and counting as the iW8 block, but every UseMyScale
            // update carries only the weight, key and unit, with no status text.
            if (this.UseMyScale)
            {
                // A stable nonzero weight is sent once. The count then blocks repeats until an
                // Unstable reading resets it or the once-a-minute branch re-sends it.
                if (HardwareCommunicator.Status != DeviceStatus.Disconnected && this.ScaleStatus == ScaleStatuses.Stable && this.Weight != 0 && m_UseMyScale_Count < 1)
                {
                    m_UseMyScale_Count++;
                    UseMyScaleUpdate(this.Weight, UseMyScale_Key, this.MeasurementUnit.ToString());
                }
                else if (this.Weight == 0 && HardwareCommunicator.Status == DeviceStatus.Idle && this.Weight != m_PreviousWeight)
                    UseMyScaleUpdate(this.Weight, UseMyScale_Key, this.MeasurementUnit.ToString());
                else if (this.Weight == 0 && HardwareCommunicator.Status == DeviceStatus.Idle)
                {

                    // The once-a-minute heartbeat for a steady zero on an idle device works like
                    // the iW8 one.
                    if (DateTime.Now.Second % 60 == 0 && m_UseMyScale_Count < 1)
                    {
                        m_UseMyScale_Count++;
                        UseMyScaleUpdate(this.Weight, UseMyScale_Key, this.MeasurementUnit.ToString());
                    }
                    else
                    {
                        m_UseMyScale_Count = 0;
                    }

                }
                else if (DateTime.Now.Second % 60 == 0 && m_UseMyScale_Count > 0)
                    UseMyScaleUpdate(this.Weight, UseMyScale_Key, this.MeasurementUnit.ToString());
                else if (this.ScaleStatus == ScaleStatuses.Unstable)
                    m_UseMyScale_Count = 0;
            }

            // Stored after the events and updates, because those compare against the values of the
            // previous reading.
            m_PreviousStatus = this.ScaleStatus;
            m_PreviousWeight = this.Weight;
            m_PreviousDeviceStatus = HardwareCommunicator.Status;

            // Applied again, so the status stays Improper while a sensor is not active. Because
            // m_PreviousStatus was stored as Improper, a sensor state that stays bad counts as
            // unchanged on the next reading.
            if (!SensorsOK) this.ScaleStatus = ScaleStatuses.Improper;
        }

        #endregion

        #region Scale Display

        /// <summary>
        /// Converts the live weight from MeasurementUnit to DisplayMU and writes it in the format
        /// built by Start. It does nothing without a started display.
        /// </summary>
        private void DisplayWeight()
        {
            if (this.Display != null && this.Display.IsStarted)
                this.Display.WriteText(DevicesLibrary.ToMeasurementUnit(this.MeasurementUnit, this.DisplayMU, this.Weight).ToString(m_DisplayWeightsFormat));
        }

        /// <summary>
        /// Shows a given weight instead of the live one for the given number of seconds; for
        /// example, 5 sets TimerEx to 5000 ms. The override only shows once Start has attached the
        /// timer handlers, which happens when DisplayInterval &gt; 0.
        /// </summary>
        public void DisplayWeight(decimal weight, int seconds)
        {
            if (this.Display != null && this.Display.IsStarted)
            {
                // The live refresh is paused first, so it does not overwrite the override.
                m_DisplayTimer.Stop();
                m_ExtraWeight = DevicesLibrary.ToMeasurementUnit(this.MeasurementUnit, this.DisplayMU, weight).ToString(m_DisplayWeightsFormat);
                m_DisplayTimer2.Start();

                m_DisplayTimerEx.Interval = seconds * 1000;
                m_DisplayTimerEx.Start();
            }
        }

        /// <summary>
        /// Ends an override early by running the same steps as TimerEx firing.
        /// </summary>
        public void DisplayWeightResume()
        {
            m_DisplayTimerEx_Elapsed(null, null);
        }

        #endregion

        #region ScaleWeightSaver

        /// <summary>
        /// Axle saver events reach subscribers as a WeightChanged event carrying StatusChanged.
        /// </summary>
        void m_ScaleWeightSaver_AxleWeightAcquired(object sender, EventArgs e)
        {
            if (WeightChanged != null)
                WeightChanged(this, new ScaleEventArgs(ScaleEvents.StatusChanged));
        }

        void m_ScaleWeightSaver_AxleWeightAcquiredDone(object sender, EventArgs e)
        {
            if (WeightChanged != null)
                WeightChanged(this, new ScaleEventArgs(ScaleEvents.StatusChanged));
        }

        #endregion

        #region Pictures

        /// <summary>
        /// Lets other classes in the assembly raise PicturesRequest for this scale.
        /// </summary>
        internal void PicturesRequested()
        {
            if (PicturesRequest != null)
                PicturesRequest(this, new ScaleEventArgs(ScaleEvents.PicturesRequest));
        }

        #endregion

        #region General methods

        /// <summary>
        ///  Signals the weighing indicator (lights, barriers and alarm) that a weighing is complete
        /// </summary>
        public void WeighingComplete()
        {
            // Uses no order and both directions, so no storage lookup happens and both inbound and
            // outbound outputs switch.
            WeighingComplete(0, Directions.Inbound_Outbound);
        }

        public void WeighingComplete(int orderID)
        {
            WeighingComplete(orderID, Directions.Inbound_Outbound);
        }

        /// <summary>
        /// Switches lights, barriers and sometimes the alarm on after a weighing and starts the
        /// timers that switch them back. When an order is given, a matching storage can drive its
        /// own controller or redirect the outbound outputs. Nothing happens without a DigitalIO,
        /// and all exceptions are swallowed.
        /// </summary>
        public void WeighingComplete(int orderID, Directions terminalDirection)
        {
            try
            {
                // 2011.05.26
                if (this.DigitalIO != null)
                {
                    // Kept for SetLights and SetBarriers, including the later timer-driven
                    // switch-back.
                    m_TerminalDirection = terminalDirection;

                    #region Find storage with valid controller and IOs

                    // Overrides from an earlier call are cleared, so the configured outbound
                    // outputs apply unless this order selects others.
                    this.m_LightOutOverride = m_BarrierOutOverride = -1;

                    // The storage lookup needs a positive order ID and a database name.
                    if (orderID > 0 && DBAccess.DatabaseName != string.Empty)
                    {
                        Order order = new Order();
                        order.Read(orderID);

                        AppSetting storageGateCriteria = DBAccess.GetAppSetting("StorageGateCriteria", string.Empty, null, null, null);

                        GenericCollection storages = new GenericCollection("Storages");
                        storages.Criteria = "RecordDeleted = 0 AND (ProductID = " + order.Lines[0].Product.ID + " OR Name = '*') AND StorageType = 1 ";
                        // The StorageGateCriteria setting is appended to the filter after
                        // "*OrderID" in it is replaced with the order ID. Storages match the first
                        // line's product or the name '*', and must have StorageType 1.
                        storages.Criteria += storageGateCriteria.Value.Replace("*OrderID", order.ID.ToString());

                        // Unless storages are shared, only those of the order's company qualify.
                        if (!EDLibrary.ShareStoragesBetweenCompanies)
                            storages.Criteria += " AND CompanyID = " + order.Department.Company.ID;

                        // Storages are sorted by ProductID in descending order, and only the first
                        // row is used.
                        storages.OrderBy = "ProductID DESC";
                        storages.ReadCollection();

                        if (storages.Count > 0)
                        {
                            // Collection items are keyed as "k" followed by the record ID.
                            Storage s = (Storage)storages["k" + storages.TableValue.Rows[0]["ID"]];

                            if (!string.IsNullOrEmpty(s.Controller))
                            {
                                // The storage's controller is looked up by Guid among the scale
                                // library's DigitalIOs.
                                DigitalIO dio = ((DigitalIO)ScaleLibrary.DigitalIOs[new Guid(s.Controller)]);

                                // A first weighing, with S1 set and S2 still zero, turns on IO1
                                // and IO3 of the storage when they are set, and sets the alarm. A
                                // second weighing, with both weights set, turns IO2 and IO4 off
                                // and clears the alarm.
                                if (order.Lines[0].S1_Weight > 0 & order.Lines[0].S2_Weight == 0)
                                {
                                    // 1st weighing
                                    if (s["ControllerIO1"].Value != DBNull.Value)
                                        dio.SetOutput(s.LightOut1, true);

                                    if (s["ControllerIO3"].Value != DBNull.Value)
                                        dio.SetOutput(s.BarrierOut1, true);

                                    this.SetAlarm(true);
                                }
                                else if (order.Lines[0].S1_Weight > 0 & order.Lines[0].S2_Weight > 0)
                                {
                                    // 2nd weighing
                                    if (s["ControllerIO2"].Value != DBNull.Value)
                                        dio.SetOutput(s.LightOut2, false);

                                    if (s["ControllerIO4"].Value != DBNull.Value)
                                        dio.SetOutput(s.BarrierOut2, false);

                                    this.SetAlarm(false);
                                }

                                Thread.Sleep(50);
                            }
                            else
                            {
                                // Without a controller, the storage's outputs replace this scale's
                                // outbound light and barrier. A Standby order uses IO2 and IO4,
                                // and any other status uses IO1 and IO3.
                                if (order.Status == OrderStatuses.Standby)
                                {
                                    if (s["ControllerIO2"].Value != DBNull.Value)
                                        m_LightOutOverride = s.LightOut2;

                                    if (s["ControllerIO4"].Value != DBNull.Value)
                                        m_BarrierOutOverride = s.BarrierOut2;
                                }
                                else
                                {
                                    if (s["ControllerIO1"].Value != DBNull.Value)
                                        m_LightOutOverride = s.LightOut1;

                                    if (s["ControllerIO3"].Value != DBNull.Value)
                                        m_BarrierOutOverride = s.BarrierOut1;
                                }
                            }
                        }
                    }

                    #endregion

                    // Passing true switches to the active state. The timers below reset to false
                    // after LightWaitTime and BarrierImpulseWaitTime.
                    SetLights(true);
                    SetBarriers(true);

                    m_DigitalIOLightTimer.Start();
                    m_DigitalIOBarrierImpulseTimer.Start();


                    // Each handler detaches itself when it fires, so one handler is attached per
                    // call.
                    m_DigitalIOLightTimer.Elapsed += new ElapsedEventHandler(m_DigitalIOLightTimer_Elapsed);
                    m_DigitalIOBarrierImpulseTimer.Elapsed += new ElapsedEventHandler(m_DigitalIOBarrierImpulseTimer_Elapsed);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Optionally triggers a weight acquisition and waits for it, then returns the current
        /// weight, the optional second weight, the scale Guid and the weight ID.
        /// </summary>
        public ScaleAquiredData AquireWeight()
        {
            // Cleared, so an ID from an earlier acquisition is returned only if it is set again
            // during this call.
            m_WeightID = string.Empty;

            // Waiting only happens when polling is on, the communicator is serial and an acquire
            // command is configured; otherwise the current values are returned at once.
            if (QueryInterval > 0 && this.HardwareCommunicator is ScaleHardwareSerialCommunicator && (this.HardwareCommunicator as ScaleHardwareSerialCommunicator).AcquireWeightCmd.Length > 0)
            {
                m_CommandIssued = DateTime.Now;
                (HardwareCommunicator as ScaleHardwareSerialCommunicator).AcquireWeight();

                System.Threading.Thread.Sleep(10);

                // The acquire command is re-sent every 10 ms until m_CommandIssued returns to
                // MinValue. Within this class that happens when the query timer fires after
                // QueryTimeout, and the CommandIssued property lets other code clear it as well.
                while (m_CommandIssued > DateTime.MinValue)
                {
                    (HardwareCommunicator as ScaleHardwareSerialCommunicator).AcquireWeight();
                    System.Threading.Thread.Sleep(10);
                }
            }

            // A SecondWeight of zero selects the single-weight result.
            if (SecondWeight != 0)
                return new ScaleAquiredData(Weight, SecondWeight, this.Guid.ToString(), m_WeightID);
            else
                return new ScaleAquiredData(Weight, this.Guid.ToString(), m_WeightID);
        }

        /// <summary>
        /// Drives the inbound and outbound light outputs to the given state, following the terminal
        /// direction. The outbound output can be replaced by a storage override. A display whose
        /// mask contains "&lt;TL&gt;" gets the same state.
        /// </summary>
        public void SetLights(bool reversed)
        {
            if (m_DigitalIO == null)
                return;

            // The inbound output is driven only for Inbound or Inbound_Outbound terminals, and
            // only when an index is configured.
            if (LightIn >= 0 && (m_TerminalDirection == Directions.Inbound | m_TerminalDirection == Directions.Inbound_Outbound))
                m_DigitalIO.SetOutput(LightIn, reversed);

            // An override alone is enough to drive the outbound light, even when LightOut is -1.
            if ((LightOut >= 0 | m_LightOutOverride >= 0) && (m_TerminalDirection == Directions.Outbound | m_TerminalDirection == Directions.Inbound_Outbound))
                m_DigitalIO.SetOutput(m_LightOutOverride >= 0 ? m_LightOutOverride : LightOut, reversed);

            if (m_Display != null && m_Display.Mask.Contains("<TL>"))
                m_Display.SetLights(reversed);
        }

        /// <summary>
        /// Drives the barrier outputs with the same direction and override rules as SetLights,
        /// without any display.
        /// </summary>
        public void SetBarriers(bool reversed)
        {
            if (m_DigitalIO == null)
                return;

            if (BarrierIn >= 0 && (m_TerminalDirection == Directions.Inbound | m_TerminalDirection == Directions.Inbound_Outbound))
                m_DigitalIO.SetOutput(BarrierIn, reversed);

            if ((BarrierOut >= 0 | m_BarrierOutOverride >= 0) && (m_TerminalDirection == Directions.Outbound | m_TerminalDirection == Directions.Inbound_Outbound))
                m_DigitalIO.SetOutput(m_BarrierOutOverride >= 0 ? m_BarrierOutOverride : BarrierOut, reversed);
        }

        #endregion

        /// <summary>
        /// Returns the lights to their resting state once LightWaitTime has passed after
        /// WeighingComplete.
        /// </summary>
        void m_DigitalIOLightTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            SetLights(false);
            // Detaching here balances the attach in WeighingComplete, so repeated weighings do not
            // stack handlers.
            m_DigitalIOLightTimer.Elapsed -= new ElapsedEventHandler(m_DigitalIOLightTimer_Elapsed);
            m_DigitalIOLightTimer.Stop();
        }

        /// <summary>
        /// Ends the barrier impulse once BarrierImpulseWaitTime has passed.
        /// </summary>
        void m_DigitalIOBarrierImpulseTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            SetBarriers(false);
            m_DigitalIOBarrierImpulseTimer.Elapsed -= new ElapsedEventHandler(m_DigitalIOBarrierImpulseTimer_Elapsed);
            m_DigitalIOBarrierImpulseTimer.Stop();
        }

        /// <summary>
        /// Refreshes the input snapshot that SensorsOK reads.
        /// </summary>
        void m_DigitalIO_PortsChanged(object sender, EventArgs e)
        {
            m_DigitalIOInputs = m_DigitalIO.GetInput();
        }

        /// <summary>
        /// Used to put the alarm on (reversed = true) or off (reversed = false)
        /// </summary>
        /// <param name="reversed"></param>
        public void SetAlarm(bool reversed)
        {
            if (m_DigitalIO == null)
                return;

            m_DigitalIO.SetOutput(Alarm, reversed);
        }

        bool weightSent = false;

        /// <summary>
        /// A single worker, so at most one iW8 request runs at a time.
        /// </summary>
        BackgroundWorker iw8Worker = new BackgroundWorker();
        private void iW8ScaleUpdate(decimal weight, string status, string unit, string id, string url)
        {
            // A request made while the worker is busy is dropped, not queued.
            if (!iw8Worker.IsBusy)
            {
                // The order of items must match the indexes read in iW8Scale_DoWork.
                object[] arguments = new object[] { weight, status, unit, id, url };
                iw8Worker.RunWorkerAsync(arguments);
            }
        }


        /// <summary>
        /// Sends one status update to the iW8 service on the worker thread. It uses parameters 0 to
        /// 3 as weight, status, unit name and scale Guid.
        /// </summary>
        private static void iW8Scale_DoWork(object sender, DoWorkEventArgs e)
        {
            object[] parameters = e.Argument as object[];
            string Unit = string.Empty;
            string url = "https://api.vendor-cloud.example/api/scales/";

            switch (parameters[2].ToString())
            {
                case "Tonn":
                    Unit = "t";
                    break;
                case "Ton_US":      // Short ton
                case "Ton_UK":      // Long ton
                    Unit = "ton";
                    break;
                default:
                    Unit = parameters[2].ToString();
                    break;
            }

            // A PUT to the base address with the scale Guid appended updates the record that Start
            // created.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url + parameters[3].ToString());
            request.ContentType = "application/json";
            request.Method = "PUT";

            try
            {
                using (StreamWriter sw = new StreamWriter(request.GetRequestStream()))
                {
                    // The unit is sent as the enum name, the weight in the current culture's text
                    // form, and LastContact in UTC with milliseconds.
                    string texto = @"{""Unit"":""" + parameters[2] + @""",""Weight"":""" + parameters[0] + @""",""Status"":""" + parameters[1] + @""",""ScaleID"":""" + parameters[3] + @""",""LastContact"":""" + DateTime.Now.ToUniversalTime().ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fff'Z'") + @"""}";
                    sw.Write(texto);
                    sw.Flush();
                    sw.Close();
                }

                HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    string resultadoPost = reader.ReadToEnd();
                }
            }
            catch (Exception)
            {
               
            }

        }


        /// <summary>
        /// Starts a UseMyScale update unless one is already running, in which case the call is
        /// dropped.
        /// </summary>
        private void UseMyScaleUpdate(decimal weight, string key, string unit)
        {
            if (!umsWorker.IsBusy)
            {
                object[] arguments = new object[] { weight, key, unit };
                umsWorker.RunWorkerAsync(arguments);
            }
        }

        /// <summary>
        /// Sends one weight to UseMyScale on the worker thread. Parameters 0 to 2 are weight, key
        /// and unit name.
        /// </summary>
        private static void UseMyScale_DoWork(object sender, DoWorkEventArgs e)
        {
            object[] parameters = e.Argument as object[];
            string Unit = string.Empty;
            // Tonn becomes "t", both ton variants become "ton", and any other unit keeps its enum
            // name.
            switch (parameters[2].ToString())
            {
                case "Tonn":
                    Unit = "t";
                    break;
                case "Ton_US":      // Short ton
                case "Ton_UK":      // Long ton
                    Unit = "ton";
                    break;
                default:
                    Unit = parameters[2].ToString();
                    break;
            }
            // Commas are replaced with dots, so a weight written as 12,5 under a comma-decimal
            // culture is sent as the JSON number 12.5.
            string url = @"https://api.weigh-partner.example/weigh?payload={""key"":""" + parameters[1] + @""", ""weigh"":" + parameters[0].ToString().Replace(',', '.') + @", ""units"":""" + Unit + @"""}";
            WebRequest request = WebRequest.Create(url);
            // The response is only opened and disposed. An exception here is not caught, so the
            // BackgroundWorker reports it in its completion arguments.
            using (WebResponse response = request.GetResponse()) using (StreamReader reader = new StreamReader(response.GetResponseStream())) { }
        }
        
        
    }

    #endregion
}
