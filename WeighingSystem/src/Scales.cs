/*
 * Keeps a dockable list of network scales and batchers current from pipe-separated socket
 * messages, and answers requests for a weight from that list. Events from the local device
 * controller are rewritten into the same message text and fed through SocketClient_DataReceived,
 * so local and remote scales follow one path. OnSocketEventHandler splits each message and
 * dispatches it by field count and trailing marker, updating the m_ScalesReader table keyed by
 * scale ID. RefreshUI then marshals ScalesToList onto the UI thread. Weights are held in grams and
 * divided by the current unit's base factor only for display and output. GetScaleAquiredData sends
 * an acquire request to every socket client and polls m_WeightAquired, which the WeightAquired
 * reply sets.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Media;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Globalization;

using Weighing_System.Properties;

using TelreTia.Common.UIControls;
using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Editors;

namespace Weighing_System 
{
	/// <summary>
	/// This panel contains scales content items ( sclaes available on network) 
	/// </summary>
	public class Scales : Content, IScaleWeightsManager, IUICustomize
	{
		/// <summary>
		/// Raised by SelectWeight with the chosen ScaleReader as sender, and by Escape with a null
		/// sender. In both cases a camera picture acquisition is requested first, and only when a
		/// handler is attached.
		/// </summary>
		public event EventHandler WeightAquired;
		public delegate void MarshalSocketEventDelegate(object sender, SocketMessageEventArgs e);

		/// <summary>
		/// Maps the scale ID string (message field 1) to its ScaleReader. An entry is added on the
		/// first valid nine-field status message for that ID and removed when a Disconnected
		/// message lists that ID. The same table instance is published as EDLibrary.Devices after
		/// each status update.
		/// </summary>
		private System.Collections.Hashtable m_ScalesReader = new Hashtable();
		/// <summary>
		/// The reader that the current status message applies to. It is set to null before a new
		/// scale is parsed, so a failed parse makes the handler return without touching the list.
		/// </summary>
		private ScaleReader scaleReader = null;
		/// <summary>
		/// Set by a WeightAquired reply. GetScaleAquiredData clears it before sending a request and
		/// again after reading the result, and its wait loop polls it in between.
		/// </summary>
		private bool m_WeightAquired = false;
		/// <summary>
		/// Holds the weight, scale ID and weighing ID from the latest WeightAquired reply. If the
		/// weight fails to parse, the previous weight stays while the two IDs are still
		/// overwritten.
		/// </summary>
		private ScaleAquiredData m_ScaleAquiredData = new ScaleAquiredData();
		private LvwComparer m_LvwComparer;
		/// <summary>
		/// Display format built by UpdateMU from EDLibrary.DefaultUnitDecimals. For example, 2
		/// decimals give "###,##0.00" and 0 decimals give "###,##0".
		/// </summary>
		private string weightsFormat;
		private bool m_socketsAllreadyInitialized = false;
		/// <summary>
		/// Shared by all scales, so the sound plays once when a weight rises above the threshold.
		/// It can play again only after some weight drops below the threshold.
		/// </summary>
		private bool m_AudioPlayed = false;


		/// <summary>
		/// Fields of the message being handled. The last field still carries ManagerLibrary.EOF,
		/// which is why the marker comparisons below append EOF.
		/// </summary>
		private string[] scaleInfo = null;

		private ListViewDoubleBuffered lvwScales;
		private System.Windows.Forms.ColumnHeader colPCID;
		private System.Windows.Forms.ColumnHeader colValue;
		private System.Windows.Forms.ColumnHeader colStatus;
		private System.Windows.Forms.ColumnHeader colName;
		private System.Windows.Forms.ImageList imgLst;
		private System.Windows.Forms.ColumnHeader colType;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip batcherMenu;
        private System.Windows.Forms.ToolStripMenuItem pauseBatchToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeStorageToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem abortBatchToolStripMenuItem;
        private System.Windows.Forms.ImageList imgListBatcher;

        /// <summary>
        /// These delegates let RefreshUI, ClearList and MakeVisible re-invoke themselves on the UI
        /// thread when they are called from another thread.
        /// </summary>
        private delegate void RefreshUICallback(ScaleReader scaleReader);
        private delegate void ClearListCallback(string[] scales);
        private delegate void MakeVisibleCallback();


        public Scales()
        {
            InitializeComponent();
        }

        private void Scales_Load(object sender, EventArgs e)
        {
            // UpdateMU runs first because it builds weightsFormat, which ScalesToList needs for
            // the weight column. UpdateLanguage then puts the current unit symbol into the value
            // column header.
            lvwScales.Items.Clear();

            UpdateMU();
            UpdateLanguage();

            m_LvwComparer = new LvwComparer(4, 1);
            lvwScales.Sorting = SortOrder.Ascending;
            lvwScales.ListViewItemSorter = this.m_LvwComparer;

            // Local controller events join the socket path here. Devices_DeviceGenericEvent turns
            // each scale event into a socket-style status message.
            TelreTia.Devices.Controller.CTLLibrary.Devices.DeviceGenericEvent += new EventHandler(Devices_DeviceGenericEvent);
        }

        void Devices_DeviceGenericEvent(object sender, EventArgs e)
        {
            if (sender is TelreTia.Devices.Scale)
            {
                TelreTia.Devices.Scale scale = sender as TelreTia.Devices.Scale;

                // This local format shadows the field, so the panel's own display format is not
                // changed. For example, DecimalsCount 3 gives "###,##0.000". Invariant culture
                // keeps '.' as the separator, which matches the invariant parse in
                // GetWeightInDefaultMU.
                string weightsFormat = "###,##0" + (scale.DecimalsCount > 0 ? "." : string.Empty) + (new string(System.Convert.ToChar("0"), scale.DecimalsCount));

                // Builds a nine-field message (indexes 0 to 8): name, ID, status, weight, unit,
                // split flag, host name, the ID again, and the fixed GUID plus EOF. This shape is
                // what the nine-field branch accepts. The status field is "-1" when the scale is
                // not available for weighings, "Disconnected" when its communicator is
                // disconnected, and the ScaleStatus name otherwise.
                this.SocketClient_DataReceived(null, new SocketMessageEventArgs(scale.Name + "|" + scale.Guid.ToString() + "|" + (scale.AvailableForWeighings ? (scale.HardwareCommunicator.Status == TelreTia.Devices.Common.DeviceStatus.Disconnected) ? TelreTia.Devices.Common.DeviceStatus.Disconnected.ToString() : scale.ScaleStatus.ToString() : "-1") + "|" + scale.Weight.ToString(weightsFormat, System.Globalization.CultureInfo.InvariantCulture.NumberFormat) + "|" + scale.MeasurementUnit.ToString() + "|" + (scale.SplitWeighing ? "1" : "0") + "|" + Dns.GetHostName() + "|" + scale.Guid.ToString() + "|" + "{01BC4E3D-D5B2-456b-B4A3-A4180A802F20}" + ManagerLibrary.EOF));
            }
            else if (sender is TelreTia.Devices.Terminal)
            {
                // For a terminal, only a DocumentProcessed event refreshes the main form's order
                // list. Any exception, including a failed cast to MainForm, is ignored.
                try
                {
                    TelreTia.Devices.TerminalEventArgs te = e as TelreTia.Devices.TerminalEventArgs;
                    if (te != null)
                    {
                        if (te.Event == TelreTia.Devices.TerminalControllerEvents.DocumentProcessed)
                            (EDLibrary.MainDockManager.FindForm() as MainForm).RefreshOrderList(0);
                    }
                }
                catch
                { }
            }
        }

        private void Scales_Shown(object sender, EventArgs e)
        { 
            // Sockets are initialized when they were not initialized yet or the list is empty.
            // Because the flag is reset to false right after, any later Shown event initializes
            // them again.
            if (!this.m_socketsAllreadyInitialized | this.lvwScales.Items.Count == 0)
                this.InitializeSockets();

            this.m_socketsAllreadyInitialized = false;
        }

        /// <summary>
        /// De-Initializes Sockets
        /// </summary>
        protected internal void DeInitializeSockets()
        {
            // Removes the handler stored in each client's EventBandler2. Any exception is ignored.
            try
            {
                foreach (SocketClient sockClient in ManagerLibrary.SocketClients.Values)
                    sockClient.DataReceived -= sockClient.EventBandler2;
            }
            catch
            { }
        }

        /// <summary>
        /// Initializes Sockets
        /// </summary>
        protected internal void InitializeSockets()
        {
            try
            {
                // Clearing the rows and removing the previous handler first keeps a client from
                // holding two subscriptions. m_ScalesReader is kept, so its readers reappear as
                // their next status messages refresh the list.
                this.lvwScales.Items.Clear();
                this.DeInitializeSockets();
            }
            catch
            { }

            foreach (SocketClient sockClient in ManagerLibrary.SocketClients.Values)
                sockClient.DataReceived += sockClient.EventBandler2 = new SocketMessageEventHandler(this.SocketClient_DataReceived);

            foreach (SocketClient sockClient in ManagerLibrary.SocketClients.Values)
            {
                // Each client is asked for its scales, with a 10 ms pause between clients. The
                // replies arrive as nine-field status messages.
                sockClient.Send("GetScales" + ManagerLibrary.EOF);
                Thread.Sleep(10);
            }

            this.m_socketsAllreadyInitialized = true;
        }

        private void RefreshUI(ScaleReader scaleReader)
        {
            // Invoke blocks until the UI thread has run the update. If Invoke throws, the
            // exception is ignored and that update is dropped.
            if (this.lvwScales.InvokeRequired)
            {
				try 
				{ 
					this.Invoke(new RefreshUICallback(this.RefreshUI), new Object[] { scaleReader });
				}
				catch {}
            }
            else
            {
                // Passing the reader limits the refresh to that scale's existing row, plus any
                // readers that have no row yet. forceRefresh rewrites that row even if nothing
                // appears changed.
                this.ScalesToList(true, scaleReader);
            }
        }

        private void ClearList(string[] scales)
        {
            if (this.lvwScales.InvokeRequired)
            {
                try
                {
                    this.Invoke(new ClearListCallback(this.ClearList), new Object[] { scales });
                }
                catch { }
            }
            else
            {
                // Every field of the split Disconnected message is tried as an ID. The rows are
                // walked backwards so removing one does not skip the next. For example,
                // "id1|id2|Disconnected" removes the rows and table entries of id1 and id2.
                foreach (string refID in scales)
                    for (int i = this.lvwScales.Items.Count - 1; i >= 0; i--)
                    {
                        if ((this.lvwScales.Items[i].Tag as ScaleReader).RefID.ToString() == refID)
                        {
                            m_ScalesReader.Remove(refID);
                            this.lvwScales.Items[i].Remove();
                            this.lvwScales.Refresh();
                        }
                    }
            }
        }

        private void SocketClient_DataReceived(object sender, SocketMessageEventArgs e)
        {
            try
            {
                // Messages from socket threads and from local device events both pass through
                // here. A hidden panel is shown before the message is parsed, and every exception
                // is ignored.
                if (!this.Visible)
                    MakeVisible();

                this.OnSocketEventHandler(sender, e);
            }
            catch
            {
            }
        }

        private void MakeVisible()
        {
            if (this.InvokeRequired)
            {
                MakeVisibleCallback visibleCallback = new MakeVisibleCallback(this.MakeVisible);
                this.Invoke(visibleCallback);
            }
            else
            {
                // The panel is shown in the dock manager only when the current user has UI
                // settings.
                if (!string.IsNullOrEmpty(EDLibrary.CurrentUser.UISettings))
                    this.Show(EDLibrary.MainDockManager);
            }
        }

        internal void OnSocketEventHandler(object sender, SocketMessageEventArgs e)
        {
            try
            {
                // Messages are told apart by the trailing marker and by field count. A
                // Disconnected or Connected marker is checked first. Then come four fields ending
                // WeightAquired, five fields ending PictureAquired, nine fields for a scale
                // status, and seven fields for the camera controller.
                scaleInfo = e.Message.Split('|');

                if (scaleInfo[scaleInfo.GetUpperBound(0)] == "Disconnected" + ManagerLibrary.EOF)
                {
                    // The handlers are detached while the rows are cleared and the camera
                    // controller is disconnected. Fresh delegates are then attached and stored in
                    // EventBandler2.
                    foreach (SocketClient sockClient in ManagerLibrary.SocketClients.Values)
                        sockClient.DataReceived -= sockClient.EventBandler2;

                    this.ClearList(scaleInfo);
                    (EDLibrary.MainDockManager.FindForm() as MainForm).DisconnectCameraController();

                    foreach (SocketClient sockClient in ManagerLibrary.SocketClients.Values)
                        sockClient.DataReceived += sockClient.EventBandler2 = new SocketMessageEventHandler(this.SocketClient_DataReceived);
                    
                    return;
                }
                else if (scaleInfo[scaleInfo.GetUpperBound(0)] == "Connected" + ManagerLibrary.EOF)
                { 
                    // After a 100 ms pause, every client is asked again for its scales, so the
                    // rows come back from their status replies.
                    Thread.Sleep(100);

                    foreach (SocketClient sockClient in ManagerLibrary.SocketClients.Values)
                    {
                        sockClient.Send("GetScales" + ManagerLibrary.EOF);
                        Thread.Sleep(10);
                    }
                    return;
                }
                else if (scaleInfo.GetUpperBound(0) == 3 && scaleInfo[scaleInfo.GetUpperBound(0)] == "WeightAquired" + ManagerLibrary.EOF)
                {
                    try
                    {
                        // Layout is weight|scaleID|weighingID|WeightAquired. The weight uses '.'
                        // as the decimal separator.
                        this.m_ScaleAquiredData.Weight = Convert.ToDecimal(scaleInfo[0], CultureInfo.InvariantCulture.NumberFormat);
                    }
                    catch { }

                    this.m_ScaleAquiredData.ScaleID = scaleInfo[1];
                    this.m_ScaleAquiredData.ScaleWeighingID = scaleInfo[2];

                    // This ends the wait loop in GetScaleAquiredData.
                    this.m_WeightAquired = true;

                    return;
                }
                else if (scaleInfo.GetUpperBound(0) == 4 && scaleInfo[scaleInfo.GetUpperBound(0)] == "PictureAquired" + ManagerLibrary.EOF)
                {
                    // The picture is attached only when an order editor is active. The camera
                    // label shows a notice and is then restored from its tooltip text.
                    if (EDLibrary.EditedOrdersCollections.GetActiveOrderEditor != null)
                    {
                        (EDLibrary.MainDockManager.FindForm() as MainForm).tslCamera.Text = "Picture aquired!";
                        (EDLibrary.MainDockManager.FindForm() as MainForm).CameraControllerEndAquirePicture();
                        EDLibrary.EditedOrdersCollections.GetActiveOrderEditor.EditorControl.AddPicture(scaleInfo);
                        (EDLibrary.MainDockManager.FindForm() as MainForm).tslCamera.Text = (EDLibrary.MainDockManager.FindForm() as MainForm).tslCamera.ToolTipText;
                    }

                    return;
                }
                else if (scaleInfo.GetUpperBound(0) == 8)
                {
                    // A new scale is accepted only if fields 1 and 7 parse as the same GUID and
                    // field 8, without EOF, equals the fixed GUID. Any failed parse leaves
                    // scaleReader null, and the message is dropped.
                    if (!this.m_ScalesReader.ContainsKey(scaleInfo[1]))
                    {
                        this.scaleReader = null;
                        try
                        {
                            System.Guid g1 = new System.Guid(scaleInfo[1]);
                            System.Guid g2 = new System.Guid(scaleInfo[7]);
                            System.Guid g3 = new System.Guid(scaleInfo[8].Replace(ManagerLibrary.EOF, string.Empty));

                            if ((g1.CompareTo(g2) == 0) && (g3.CompareTo(new Guid("{01BC4E3D-D5B2-456b-B4A3-A4180A802F20}")) == 0))
                            {
                                this.scaleReader = new ScaleReader();
                                this.scaleReader.RefID = scaleInfo[1];
                                this.scaleReader.MU = scaleInfo[4];
                                // PCID and SplitWeighing are set only on the first message for an
                                // ID. Later messages change only the unit, name, stability and
                                // weight.
                                this.scaleReader.PCID = scaleInfo[6].Replace("\n", string.Empty);
                                this.scaleReader.SplitWeighing = (scaleInfo[5] == "1" ? true : false);

                                m_ScalesReader.Add(scaleInfo[1], this.scaleReader);
                            }
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        this.scaleReader = m_ScalesReader[scaleInfo[1]] as ScaleReader;
                        this.scaleReader.MU = scaleInfo[4];
                    }

                    if (this.scaleReader == null)
                        return;

                    this.scaleReader.Name = scaleInfo[0];

                    // Maps the status text to the Stability code, which is also the row's image
                    // index and the key for ScaleStatus. The codes are: -1 not available, 1 stable
                    // (also ZeroCenterStable), 2 unstable, 3 overload, 4 batch in progress, 5
                    // ready, 6 paused, 7 loading, 8 unloading, 9 completed and 10 not ready. Any
                    // other text, such as "Disconnected", gives 0.
                    switch (scaleInfo[2])
                    {
                        case "-1":
                            this.scaleReader.Stability = -1;
                            break;
                        case "Stable":
                        case "ZeroCenterStable":
                            this.scaleReader.Stability = 1;
                            break;
                        case "Unstable":
                            this.scaleReader.Stability = 2;
                            break;
                        case "Overload":
                            this.scaleReader.Stability = 3;
                            break;
                        case "Preparing":
                        case "Waiting":
                        case "Working":
                        case "Pausing":
                        case "Resuming":
                        case "Aborting":
                        case "Aborted":
                            this.scaleReader.Stability = 4;
                            break;
                        case "Ready":
                            this.scaleReader.Stability = 5;
                            break;
                        case "Paused":
                            this.scaleReader.Stability = 6;
                            break;
                        case "Loading":
                            this.scaleReader.Stability = 7;
                            break;
                        case "Unloading":
                            this.scaleReader.Stability = 8;
                            break;
                        case "Completed":
                            this.scaleReader.Stability = 9;
                            break;
                        case "NotReady":
                            this.scaleReader.Stability = 10;
                            break;
                        default:
                            this.scaleReader.Stability = 0;
                            break;
                    }

                    // A Weight of -1 marks a batcher, meaning field 3 contained ';'.
                    this.scaleReader.Weight = GetWeightInDefaultMU(scaleInfo);

                    if (this.scaleReader.Weight == -1)
                    {
                        // The batcher data is ';'-separated. Token 1 is the delivery weight in the
                        // field-4 unit, converted to grams, so "x;1.5" with "kg" gives 1500. Token
                        // 5 is the storage ID, token 6 the PLC-started flag and token 3 the
                        // default order quantity. An unparsable token 1 throws to the outer catch,
                        // so this message refreshes nothing.
                        string[] tokens = scaleInfo[3].Split(';');
                        this.scaleReader.DeliveryWeight = WeightInGram(Convert.ToDecimal(tokens[1], CultureInfo.InvariantCulture.NumberFormat), scaleInfo[4]);
                        int storageID;

                        try
                        {
                            // A missing or unparsable storage ID leaves StorageID at 0.
                            // lvwScales_Click then treats that as no storage.
                            storageID = Convert.ToInt32(tokens[5], CultureInfo.InvariantCulture.NumberFormat);
                            this.scaleReader.StorageID = storageID;
                        }
                        catch
                        { this.scaleReader.StorageID = 0; }

                        try
                        {
                            // Both values share one try. If the PLC flag fails to parse, the
                            // quantity is not read and keeps its previous value.
                            this.scaleReader.PLCStarted = Convert.ToBoolean(tokens[6]);
                            this.scaleReader.DefaultOrderQuantity = Convert.ToDecimal(tokens[3], CultureInfo.InvariantCulture.NumberFormat);
                        }
                        catch
                        { }
                    }

                    this.RefreshUI(this.scaleReader);
                    // The table itself is assigned, not a copy, so EDLibrary.Devices always shows
                    // the current readers.
                    EDLibrary.Devices = this.m_ScalesReader;              

                    return;
                }
                else if (scaleInfo.GetUpperBound(0) == 6)
                {
                    (EDLibrary.MainDockManager.FindForm() as MainForm).ShowCameraController(scaleInfo);
                    return;
                }
            }
            catch(Exception)
            { }
        }

        private decimal GetWeightInDefaultMU(string[] scaleInfo)
        {
            // Returns -1 for batcher data. Otherwise it returns field 3 parsed invariantly,
            // converted to grams and rounded to DefaultUnitDecimals, and a failed parse gives 0.
            // For example, "0.12345" in "kg" is 123.45 g, which rounds to 123.4 with 1 decimal
            // under the default to-even rounding.
            string scaleMU = scaleInfo[4];
            decimal scaleWeight = 0m;

            try
            {
                if (scaleInfo[3].Contains(";"))
                { scaleWeight = -1; }
                else
                    scaleWeight = Convert.ToDecimal(scaleInfo[3], CultureInfo.InvariantCulture.NumberFormat);
            }
            catch { }

            // The threshold is compared with the value in the scale's own unit, before conversion.
            // A weight exactly equal to the threshold neither plays the sound nor resets the flag.
            if (!m_AudioPlayed && BOLibrary.UseScaleAudio && scaleWeight > BOLibrary.ScaleAudioWeightThreshold)
            {
                try
                {
                    System.Media.SoundPlayer sndMedia = new SoundPlayer(Application.StartupPath + "\\ScaleAudio.wav");
                    sndMedia.Play();
                    m_AudioPlayed = true;
                }
                catch (Exception)
                {
                }
            }
            if (m_AudioPlayed && BOLibrary.UseScaleAudio && scaleWeight < BOLibrary.ScaleAudioWeightThreshold)
                m_AudioPlayed = false;
  
            // The batcher marker -1 is not converted, and it survives rounding, so callers can
            // still test for -1.
            if (!scaleInfo[3].Contains(";"))
            {
                scaleWeight = WeightInGram(scaleWeight, scaleMU);
            }

            return Math.Round(scaleWeight, EDLibrary.DefaultUnitDecimals);
        }

        private decimal WeightInGram(decimal scaleWeight, string scaleMU)
        {
            // The unit is matched case-insensitively and multiplied to grams. For example, 2 lb
            // gives 907.18474 g and 1.5 tonn gives 1500000 g. An unknown unit gives 0.
            switch (scaleMU.ToLower())
            {
                case "g":
                    break;
                case "kg":
                    scaleWeight *= 1000;
                    break;
                case "tonn":
                    scaleWeight *= 1000000;
                    break;
                case "oz":
                    scaleWeight *= 28.3495m;
                    break;
                case "lb":
                    scaleWeight *= 453.59237m;
                    break;
                case "ton_us":
                    scaleWeight *= 907184.74m;
                    break;
                case "ton_uk":
                    scaleWeight *= 1016046.9088m;
                    break;
                default:
                    scaleWeight = 0;
                    break;
            }
            
            return scaleWeight;   
        }

        private void ScalesToList()
        {
            this.ScalesToList(false);
        }

        private void ScalesToList(bool forceRefresh, ScaleReader scaleReader)
        {
            try
            {
                this.lvwScales.SuspendLayout();

                // Walks every reader, not only the one passed in. When a reader is given, other
                // scales that already have a row are skipped, but readers without a row are still
                // added.
                foreach (ScaleReader scale in this.m_ScalesReader.Values)
                {
                    ListViewItem lvi = this.GetCurrentItem(scale);
                    if (scaleReader != null && scaleReader.RefID != scale.RefID && lvi != null)
                        continue;

                    if (lvi == null)
                    {
                        // A reader whose stability is -1 gets no new row, and a reader whose RefID
                        // is not a GUID is skipped.
                        if (scale.Stability == -1) // disconected scale
                            continue;

                        Guid g;
                        try
                        {
                            g = new System.Guid(scale.RefID);
                        }
                        catch
                        {
                            continue;
                        }
                        foreach (ListViewItem il in this.lvwScales.Items)
                        {
                            if ((il.Tag as ScaleReader).RefID == scale.RefID)
                            {
                                return;
                            }
                        }

                        // New rows hold status, name, formatted weight, PC and type, with Batcher
                        // chosen when Weight is -1. The type column and the PC column are set only
                        // here.
                        lvi = new ListViewItem(this.ScaleStatus(scale));
                        lvi.SubItems.Add(scale.Name);
                        lvi.SubItems.Add(this.ScaleWeightFormatted(scale));
                        lvi.SubItems.Add(scale.PCID);
                        lvi.SubItems.Add(scale.Weight == -1 ? Resources.Batcher : Resources.Scale);
                        lvi.Tag = scale;
                        lvi.ImageIndex = scale.Stability;

                        this.lvwScales.Items.Add(lvi);
                    }
                    else
                    {
                        ScaleReader scaleTemp = lvi.Tag as ScaleReader;
                        // The row is rewritten when forceRefresh is set or when the row's tagged
                        // reader differs in stability or weight from the table's reader. A
                        // stability of -1 removes the row instead.
                        if (scaleTemp.Stability != scale.Stability | scaleTemp.Weight != scale.Weight | forceRefresh)
                        {
                            if (scale.Stability == -1) // disconected scale
                                this.lvwScales.Items.Remove(lvi);
                            else
                            {
                                // For states 6, 7 and 8 the status text gets " >>" when the PLC is
                                // started and " ||" when it is not. For example, a paused batcher
                                // with PLCStarted false shows "Paused ||".
                                string plcState = (scale.Stability == 6 | scale.Stability == 7 | scale.Stability == 8 ? (scale.PLCStarted ? " >>" : " ||") : string.Empty);

                                lvi.SubItems[0].Text = this.ScaleStatus(scale) + plcState;
                                lvi.SubItems[1].Text = scale.Name;
                                lvi.SubItems[2].Text = ScaleWeightFormatted(scale);
                                lvi.Tag = scale;
                                lvi.ImageIndex = scale.Stability;
                            }
                        }
                        else
                            continue;
                    }
                }

                this.lvwScales.ResumeLayout(true);
            }
            catch (Exception)
            { }
        }

        private void ScalesToList(bool forceRefresh)
        {
            this.ScalesToList(forceRefresh, null);
        }

        private string ScaleWeightFormatted(ScaleReader scaleReader)
        {
            // Grams are divided by the current unit's BaseFactor. For example, Weight 1500 with
            // BaseFactor 1000 and "###,##0.00" shows "1.50". A batcher shows its delivery weight
            // without sign, and states 0 and 3 show an empty cell. Under NTEP a zero weight shows
            // "00", even in those states.
            if (EDLibrary.UseNTEP)
            {
                if (scaleReader.Weight == 0)
                    return "00";
                else if (scaleReader.Weight == -1)
                    return (Math.Abs(scaleReader.DeliveryWeight) / BOLibrary.CurrentMU.BaseFactor).ToString(this.weightsFormat);
                else if (scaleReader.Stability == 0 | scaleReader.Stability == 3)
                    return string.Empty;
                else
                    return (scaleReader.Weight / BOLibrary.CurrentMU.BaseFactor).ToString(this.weightsFormat);
            }
            else
            {
                if (scaleReader.Weight == -1)
                    return (Math.Abs(scaleReader.DeliveryWeight) / BOLibrary.CurrentMU.BaseFactor).ToString(this.weightsFormat);
                else if (scaleReader.Stability == 0 | scaleReader.Stability == 3)
                    return string.Empty;
                else
                    return (scaleReader.Weight / BOLibrary.CurrentMU.BaseFactor).ToString(this.weightsFormat);
            }
        }

        private string ScaleStatus(ScaleReader scaleReader)
        {
            // Codes -1, 0 and any value outside 1 to 10 all show the Disconnected text.
            switch (scaleReader.Stability)
            {
                case 1:
                    return Resources.Stable;
                case 2:
                    return Resources.Unstable;
                case 3:
                    return Resources.Overloaded;
                case 4:
                    return Resources.Working;
                case 5:
                    return Resources.Ready;
                case 6:
                    return Resources.Paused;
                case 7:
                    return Resources.Loading;
                case 8:
                    return Resources.Unloading;
                case 9:
                    return Resources.Completed;
                case 10:
                    return Resources.NotReady;
                default:
                    return Resources.Disconnected;
            }
        }

        private ListViewItem GetCurrentItem(ScaleReader scale)
        {
            // Linear search by RefID. It returns null when no row exists yet, which tells
            // ScalesToList to create one.
            foreach (ListViewItem lvi in this.lvwScales.Items)
                if ((lvi.Tag as ScaleReader).RefID == scale.RefID)
                    return lvi;

            return null;
        }

        private void ChooseWeight()
        {
            this.Activate();
            this.lvwScales.Focus();

            // Selects and scrolls to the first stable (1) or ready (5) row in display order. The
            // user then confirms with Enter or a double click, which goes through SelectWeight.
            foreach (ListViewItem lvi in this.lvwScales.Items)
            {
                if ((lvi.Tag as ScaleReader).Stability == 1 | (lvi.Tag as ScaleReader).Stability == 5)
                {
                    lvi.Focused = lvi.Selected = true;
                    lvi.EnsureVisible();
                    
                    return;
                }
            }
        }

        private void lvwScales_DoubleClick(object sender, EventArgs e)
        {
            this.SelectWeight();
        }

        private void lvwScales_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter behaves like a double click. Escape raises WeightAquired with a null sender
            // after requesting a camera picture.
            if (e.KeyChar == (char)Keys.Return)
                this.SelectWeight();
            else if (e.KeyChar == (char)Keys.Escape)
            {
                if (WeightAquired != null)
                {
                    (EDLibrary.MainDockManager.FindForm() as MainForm).CameraControllerAquirePicture(); 
                    WeightAquired(null, new EventArgs());
                }
            }
        }
  
        private void lvwScales_KeyUp(object sender, KeyEventArgs e)
        {
            // Space on the single selected row sends a BatcherStartStopPLC command for it to every
            // client.
            if (e.KeyData == Keys.Space)
            {
                if (this.lvwScales.SelectedItems.Count == 1)
                    this.SetSiloPLCContacts(this.lvwScales.SelectedItems[0].Tag as ScaleReader);
            }
        }

        private void SelectWeight()
        {
            // Only a selected row in stable (1) or ready (5) state can raise WeightAquired, with
            // its ScaleReader as the sender.
            if (this.lvwScales.SelectedItems.Count == 0 || ((this.lvwScales.SelectedItems[0].Tag as ScaleReader).Stability != 1 & (this.lvwScales.SelectedItems[0].Tag as ScaleReader).Stability != 5))
                return;

            if (WeightAquired != null)
            {
                (EDLibrary.MainDockManager.FindForm() as MainForm).CameraControllerAquirePicture(); 
                WeightAquired(this.lvwScales.SelectedItems[0].Tag, new EventArgs());
            }
        }

        /// <summary>
        /// Gets aquired scaledata
        /// </summary>
        /// <returns></returns>
        public ScaleAquiredData GetScaleAquiredData(ScaleReader stabileScale)
        {
            // The result's Weight is in the current unit, while ScaleID is the reader's RefID.
            ScaleAquiredData sad = new ScaleAquiredData();

            // Sends the acquire request to every client and then reads the cached weight.
            // ScaleWeighingID comes from the WeightAquired reply to this request.
            this.m_WeightAquired = false;
            this.m_ScaleAquiredData.ScaleWeighingID = string.Empty;
            AquireWeightFromScale(stabileScale);
            
            // A batcher gets no wait. Its result carries -1 and the scale's unit, and no weighing
            // ID.
            if (stabileScale.Weight == -1)
            {
                sad.Weight = -1;
                sad.Name = stabileScale.Name;
                sad.MeasurementUnit = stabileScale.MU;
            }
            else
            {
                // A scale's reply is waited for (5 seconds at most), the list's updates let
                // through meanwhile, as the reply comes after them. Without a reply the weighing
                // has no ID, not the previous weighing's.
                DateTime asked = DateTime.Now;
                while (!this.m_WeightAquired && DateTime.Now.Subtract(asked).TotalMilliseconds < 5000)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }

                // Read after the wait, so the weight reflects any status message handled during
                // it. For example, 2500 g with BaseFactor 1000 gives 2.5.
                sad.Weight = stabileScale.Weight / BOLibrary.CurrentMU.BaseFactor;
                sad.ScaleWeighingID = this.m_ScaleAquiredData.ScaleWeighingID;
                sad.Name = stabileScale.Name;
                sad.SplitWeighing = stabileScale.SplitWeighing;
            }

            sad.ScaleID = stabileScale.RefID;

            // The active order editor is told which scale supplied the weight.
            if (EDLibrary.EditedOrdersCollections.GetActiveOrderEditor != null)
                EDLibrary.EditedOrdersCollections.GetActiveOrderEditor.EditorControl.CurrentScale = stabileScale;

            // Cleared so the flag does not stay set after this acquisition has finished.
            this.m_WeightAquired = false;

            return sad;
        }

        /// <summary>
        /// Gets aquired scaledata
        /// </summary>
        /// <returns></returns>
        public ScaleAquiredData GetScaleAquiredData()
        {
            // Null is returned unless exactly one scale qualifies, no unstable scale has a load,
            // and that scale is not a batcher.
            ScaleAquiredData sad = null;
            int stableCount = 0;
            int readyCount = 0;
            int unstableWeightCount = 0;
            ScaleReader stabileScale = null;

            foreach (ScaleReader scale in this.m_ScalesReader.Values)
            {
                // '|' binds tighter than '&&', so this reads as (stable or ready) and an
                // acceptable weight. A weight above zero is acceptable, zero is acceptable when
                // AquireZeroFromScale is set, and -1 is acceptable for a batcher.
                if (scale.Stability == 1 | scale.Stability == 5
                    && ((scale.Weight >= 0 && EDLibrary.AquireZeroFromScale) || (scale.Weight > 0 && ! EDLibrary.AquireZeroFromScale)
                    || scale.Weight == -1))
                {
                    stabileScale = scale;
                    stableCount++;
                    if (scale.Stability == 5)
                        readyCount++;
                }

                if (scale.Stability == 2 && scale.Weight > 0)
                    unstableWeightCount++;
            }

            // Several candidates, more than one loaded unstable scale, or a ready scale alongside
            // a loaded unstable one hand the choice to the user. For example, one stable scale at
            // 1200 g plus one unstable scale at 0 g acquires from the stable scale. One stable
            // plus one loaded unstable scale matches no branch and returns null.
            if (stableCount > 1 | unstableWeightCount > 1 | (readyCount > 0 & unstableWeightCount > 0)) // mai multe cantare de ex.flux
                this.ChooseWeight();
            else if (stableCount == 1 && unstableWeightCount == 0)
            {
                if (stabileScale.Weight == -1)
                {
                    // A lone batcher is selected in the list and reported through SelectWeight,
                    // that is, through the WeightAquired event rather than the return value.
                    foreach (ListViewItem lvi in this.lvwScales.Items)
                    {
                        if (lvi.Tag == stabileScale)
                        {
                            lvi.Selected = true;
                            this.SelectWeight();
                            break;
                        }
                    }
                }
                else
                    sad = this.GetScaleAquiredData(stabileScale);                
            }

            return sad;
        }

		/// <summary>
		/// Gets aquired scaledata
		/// </summary>
		/// <returns></returns>
		public ScaleAquiredData GetScaleAquiredData(string scaleName)
		{
            // Only stability 1 is accepted here, not ready. Table order decides which scale wins
            // when several share the name, and a name with no stable scale yields an empty
            // ScaleAquiredData.
            foreach (ScaleReader scale in this.m_ScalesReader.Values)
			{
				if(scale.Name == scaleName)
				{
					if(scale.Stability == 1)
						return this.GetScaleAquiredData(scale);
				}
			}

			return new ScaleAquiredData();
		}

        private void AquireWeightFromScale(ScaleReader stabileScale)
        {
            foreach (SocketClient sockClient in ManagerLibrary.SocketClients.Values)
            {
                // The request goes to every client as "ID|AquireWeight", with a 10 ms pause
                // between clients. The answer comes back as a four-field WeightAquired message.
                sockClient.Send(stabileScale.RefID + "|AquireWeight" + ManagerLibrary.EOF);
                Thread.Sleep(10);
            }
        }

		#region IScaleWeightsManager Members
		public event MessageEventHandler ShowMessage;
		#endregion

		#region IUICustomize Members

		public void UpdateLanguage()
		{
			this.Text = this.TabText = Resources.Scales;
			this.lvwScales.Columns[0].Text = Resources.Status;
			this.lvwScales.Columns[1].Text = Resources.Name;
			// The value column header shows the current unit symbol, so it must be refreshed when
			// the unit changes.
			this.lvwScales.Columns[2].Text = Resources.Value + " (" + BOLibrary.CurrentMU.Symbol + ")";
			this.lvwScales.Columns[3].Text = Resources.Computer;
            this.abortBatchToolStripMenuItem.Text = Resources.StopBatch;
            this.pauseBatchToolStripMenuItem.Text = Resources.PauseBatch;
            this.changeStorageToolStripMenuItem.Text = Resources.ChangeStorage;
		}

		public void UpdateMU()
		{
			// The format follows DefaultUnitDecimals, and the forced refresh reformats every
			// existing row with it.
			this.weightsFormat = "###,##0" + (EDLibrary.DefaultUnitDecimals > 0 ? "." : string.Empty) + (new string(System.Convert.ToChar("0"), EDLibrary.DefaultUnitDecimals));
            this.ScalesToList(true);	
		}

		public void UpdatePrices()
		{
		}

		public void UpdateSecurity()
		{
		}

		#endregion

		private void lvwScales_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			(this.lvwScales.ListViewItemSorter as LvwComparer).Column = e.Column;

			// Each click on a header flips the sort order and sets the comparer column before
			// sorting again.
			if (this.lvwScales.Sorting == SortOrder.Ascending)
				this.lvwScales.Sorting = SortOrder.Descending;
			else
				this.lvwScales.Sorting = SortOrder.Ascending;

			this.lvwScales.Sort();
		}

        private void lvwScales_Click(object sender, EventArgs e)
        {
            // The batcher context menu is attached only when a batcher row (Weight -1) is
            // selected. Other rows get no menu.
            if (lvwScales.SelectedItems.Count > 0 && (lvwScales.SelectedItems[0].Tag as ScaleReader).Weight == -1)
            {
                Storage currentStorage = new Storage();

                // The storage is read only when a storage ID exists. Without one it stays new, and
                // the menu items are disabled.
                if ((lvwScales.SelectedItems[0].Tag as ScaleReader).StorageID > 0)
                    currentStorage.Read((lvwScales.SelectedItems[0].Tag as ScaleReader).StorageID);

                foreach (ToolStripItem tsi in batcherMenu.Items)
                    if (tsi is ToolStripMenuItem)
                        tsi.Enabled = !currentStorage.IsNew;

                batcherMenu.Tag = lvwScales.SelectedItems[0].Tag;
                lvwScales.ContextMenuStrip = batcherMenu;

                (batcherMenu.Items[1] as ToolStripMenuItem).Image = (lvwScales.SelectedItems[0].Tag as ScaleReader).Stability == 6 ? imgListBatcher.Images[1] : imgListBatcher.Images[0];
                (batcherMenu.Items[1] as ToolStripMenuItem).Text = (lvwScales.SelectedItems[0].Tag as ScaleReader).Stability == 6 ? Resources.ResumeBatch : Resources.PauseBatch;
               

                (batcherMenu.Items[3] as ToolStripMenuItem).DropDownItems.Clear();

                if (currentStorage != null)
                {
                    GenericCollection storages = new GenericCollection("Storages");
                    // Lists storages that are not deleted and hold the same product on the same
                    // controller. Single quotes in the controller name are doubled so they stay
                    // inside the SQL string literal.
                    storages.Criteria = "RecordDeleted = 0 AND ProductID = " + currentStorage.Product.ID + " AND Controller = '" + (currentStorage.Controller ?? string.Empty).Replace("'", "''") + "'";
                    storages.ReadCollection();
                    foreach (Storage s in storages)
                    {
                        ToolStripMenuItem mic = new ToolStripMenuItem(s.RefNo + " - " + s.Name + " (" + s.Product.Name + ")", null, StorageClick);
                        mic.Tag = s;
                        // The current storage is checked, and StorageClick ignores a click on it.
                        if (s.ID == currentStorage.ID)
                            mic.Checked = true;
                        (batcherMenu.Items[3] as ToolStripMenuItem).DropDownItems.Add(mic);
                    }
                }
            }
            else
                lvwScales.ContextMenuStrip = null;
        }

        private void StorageClick(object sender, EventArgs e)
        {
            // Clicking the checked, current storage does nothing. Any other storage asks for
            // confirmation before the change is sent.
            if ((sender as ToolStripMenuItem).Checked) return;

            if (MessageBox.Show(Resources.DoYouWantToChangeDelivery, Resources.Warning, MessageBoxButtons.YesNo,
               MessageBoxIcon.Question) == DialogResult.No)
                return;

            TelreTia.Common.BusinessObjects.ScaleReader scale = batcherMenu.Tag as TelreTia.Common.BusinessObjects.ScaleReader;
            Storage s = (sender as ToolStripMenuItem).Tag as Storage;
            foreach (SocketClient sockClient in ManagerLibrary.SocketClients.Values)
            {
                // The change goes to every client as "scaleID|storageID|StorageChangedBatcher".
                sockClient.Send(scale.RefID + "|" + s.ID + "|" + "StorageChangedBatcher" + ManagerLibrary.EOF);
            }
        }

        private void pauseBatchToolStripMenuItem_Click(object sender, EventArgs e)
        {

            TelreTia.Common.BusinessObjects.ScaleReader scale = null;
            // Called with a ListViewItem sender, the item's reader is used. From the menu, the
            // reader stored in batcherMenu.Tag is used.
            if (sender is ListViewItem)
                scale = (sender as ListViewItem).Tag as TelreTia.Common.BusinessObjects.ScaleReader;
            else
                scale = batcherMenu.Tag as TelreTia.Common.BusinessObjects.ScaleReader;

            // The same PauseBatcher command is sent for paused, loading and unloading batchers.
            // The menu shows Resume only for the paused state.
            if (scale.Stability == 6 | scale.Stability == 7 | scale.Stability == 8)
            {
                foreach (SocketClient sockClient in ManagerLibrary.SocketClients.Values)
                {
                    sockClient.Send(scale.RefID + "|" + "PauseBatcher" + ManagerLibrary.EOF);
                }
            }
        }

        private void abortBatchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // After confirmation, "scaleID|AbortBatcher" is sent to every client for the batcher
            // stored in batcherMenu.Tag.
            if (MessageBox.Show(Resources.AreYouSureStopBatch, Resources.Warning, MessageBoxButtons.YesNo,
               MessageBoxIcon.Question) == DialogResult.No)
                return;

            TelreTia.Common.BusinessObjects.ScaleReader scale = batcherMenu.Tag as TelreTia.Common.BusinessObjects.ScaleReader;

            {
                foreach (SocketClient sockClient in ManagerLibrary.SocketClients.Values)
                {
                    sockClient.Send(scale.RefID + "|" + "AbortBatcher" + ManagerLibrary.EOF);
                }
            }
        }

        private void SetSiloPLCContacts(ScaleReader reader)
        {
            foreach (SocketClient sockClient in ManagerLibrary.SocketClients.Values)
            {
                // Sends "scaleID|BatcherStartStopPLC" to every client for the given reader.
                sockClient.Send(reader.RefID + "|" + "BatcherStartStopPLC" + ManagerLibrary.EOF);
            }
        }

        #region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The imgLst entries 0 to 10 follow the Stability codes, because each row uses its
		/// Stability as ImageIndex. batcherMenu keeps pause at index 1 and change storage at index
		/// 3, which lvwScales_Click addresses by position.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Scales));
            this.lvwScales = new TelreTia.Common.UIControls.ListViewDoubleBuffered();
            this.colStatus = new System.Windows.Forms.ColumnHeader();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colValue = new System.Windows.Forms.ColumnHeader();
            this.colPCID = new System.Windows.Forms.ColumnHeader();
            this.colType = new System.Windows.Forms.ColumnHeader();
            this.imgLst = new System.Windows.Forms.ImageList(this.components);
            this.batcherMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.abortBatchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pauseBatchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.changeStorageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imgListBatcher = new System.Windows.Forms.ImageList(this.components);
            this.batcherMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvwScales
            // 
            this.lvwScales.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.lvwScales.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colStatus,
            this.colName,
            this.colValue,
            this.colPCID,
            this.colType});
            this.lvwScales.Cursor = System.Windows.Forms.Cursors.Default;
            this.lvwScales.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwScales.FullRowSelect = true;
            this.lvwScales.Location = new System.Drawing.Point(0, 0);
            this.lvwScales.MultiSelect = false;
            this.lvwScales.Name = "lvwScales";
            this.lvwScales.Size = new System.Drawing.Size(421, 97);
            this.lvwScales.SmallImageList = this.imgLst;
            this.lvwScales.TabIndex = 0;
            this.lvwScales.UseCompatibleStateImageBehavior = false;
            this.lvwScales.View = System.Windows.Forms.View.Details;
            this.lvwScales.DoubleClick += new System.EventHandler(this.lvwScales_DoubleClick);
            this.lvwScales.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwScales_ColumnClick);
            this.lvwScales.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lvwScales_KeyPress);
            this.lvwScales.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lvwScales_KeyUp);
            this.lvwScales.Click += new System.EventHandler(this.lvwScales_Click);
            // 
            // colStatus
            // 
            this.colStatus.Text = "Status";
            this.colStatus.Width = 83;
            // 
            // colName
            // 
            this.colName.Text = "Name";
            this.colName.Width = 84;
            // 
            // colValue
            // 
            this.colValue.Text = "Value";
            this.colValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.colValue.Width = 67;
            // 
            // colPCID
            // 
            this.colPCID.Text = "Computer";
            this.colPCID.Width = 79;
            // 
            // colType
            // 
            this.colType.Text = "Type";
            // 
            // imgLst
            // 
            this.imgLst.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgLst.ImageStream")));
            this.imgLst.TransparentColor = System.Drawing.Color.Transparent;
            this.imgLst.Images.SetKeyName(0, "Disconnected.png");
            this.imgLst.Images.SetKeyName(1, "Stable.png");
            this.imgLst.Images.SetKeyName(2, "Unstable.png");
            this.imgLst.Images.SetKeyName(3, "Overloaded.png");
            this.imgLst.Images.SetKeyName(4, "Working.png");
            this.imgLst.Images.SetKeyName(5, "Ready.png");
            this.imgLst.Images.SetKeyName(6, "gear_pause.png");
            this.imgLst.Images.SetKeyName(7, "gear_load.png");
            this.imgLst.Images.SetKeyName(8, "gear_unload.png");
            this.imgLst.Images.SetKeyName(9, "gear_ok.png");
            this.imgLst.Images.SetKeyName(10, "stop.png");
            // 
            // batcherMenu
            // 
            this.batcherMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.abortBatchToolStripMenuItem,
            this.pauseBatchToolStripMenuItem,
            this.toolStripSeparator1,
            this.changeStorageToolStripMenuItem});
            this.batcherMenu.Name = "batcherMenu";
            this.batcherMenu.Size = new System.Drawing.Size(158, 76);
            // 
            // abortBatchToolStripMenuItem
            // 
            this.abortBatchToolStripMenuItem.Image = Weighing_System.Properties.Resources.Reset;
            this.abortBatchToolStripMenuItem.Name = "abortBatchToolStripMenuItem";
            this.abortBatchToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.abortBatchToolStripMenuItem.Text = "Stop batch";
            this.abortBatchToolStripMenuItem.Click += new System.EventHandler(this.abortBatchToolStripMenuItem_Click);
            // 
            // pauseBatchToolStripMenuItem
            // 
            this.pauseBatchToolStripMenuItem.Image = Weighing_System.Properties.Resources.Pause;
            this.pauseBatchToolStripMenuItem.Name = "pauseBatchToolStripMenuItem";
            this.pauseBatchToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.pauseBatchToolStripMenuItem.Text = "Pause batch";
            this.pauseBatchToolStripMenuItem.Click += new System.EventHandler(this.pauseBatchToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(154, 6);
            // 
            // changeStorageToolStripMenuItem
            // 
            this.changeStorageToolStripMenuItem.Image = Weighing_System.Properties.Resources.Data1;
            this.changeStorageToolStripMenuItem.Name = "changeStorageToolStripMenuItem";
            this.changeStorageToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.changeStorageToolStripMenuItem.Text = "Change storage";
            // 
            // imgListBatcher
            // 
            this.imgListBatcher.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListBatcher.ImageStream")));
            this.imgListBatcher.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListBatcher.Images.SetKeyName(0, "Pause.png");
            this.imgListBatcher.Images.SetKeyName(1, "Play.png");
            // 
            // Scales
            // 
            this.AllowedStates = ((TelreTia.Common.UIControls.ContentStates)((((TelreTia.Common.UIControls.ContentStates.Float | TelreTia.Common.UIControls.ContentStates.Hide) 
            | TelreTia.Common.UIControls.ContentStates.Auto) 
            | TelreTia.Common.UIControls.ContentStates.Resize)));
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(421, 97);
            this.Controls.Add(this.lvwScales);
            this.HideOnClose = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Scales";
            this.TabText = "Scales";
            this.Text = "Scales";
            this.Load += new System.EventHandler(this.Scales_Load);
            this.Shown += new System.EventHandler(this.Scales_Shown);
            this.batcherMenu.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
    }
}
