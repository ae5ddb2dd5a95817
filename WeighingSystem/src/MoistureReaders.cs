/*
 * Tracks moisture readers for a dockable panel, keeping a table of reader records keyed by name
 * and one list view row per reader. Reader state arrives as pipe-delimited text, either from
 * socket clients after InitializeSockets sends "GetMoistureReaders" or from local device events
 * that Devices_DeviceGenericEvent rewrites into the same text. OnSocketEventHandler parses each
 * message; reader updates go through RefreshUI, which marshals to the UI thread before
 * MoistureReadersToList adds or restyles rows. Callers take readings through the
 * GetMoistureReaderAquiredData overloads, which drive the matching library device in
 * AquireMoistureFromMoistureReader and copy its results. Choosing a row whose reader has Stability
 * 1 or 5 raises MoistureAquired with that reader as sender.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.AppManagement;
using TelreTia.Devices.Controller;
using System.Threading;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using TelreTia.Common.Editors;
using TelreTia.Devices;
using TelreTia.Common.UIControls;
using System.Globalization;

namespace Weighing_System
{
    public partial class MoistureReaders : Content, IMoistureReaderManager, IUICustomize
    {

        /// <summary>
        /// Raised by SelectMoisture with the selected reader as sender, and by the Escape key with
        /// a null sender, so subscribers must handle both.
        /// </summary>
        public event EventHandler MoistureAquired;
        /// <summary>
        /// Reader records keyed by Name, so Hashtable.Add throws for a second reader with the same
        /// name. Rows in the list view carry these same objects in their Tag.
        /// </summary>
        private Hashtable m_MoistureReadersReader = new Hashtable();
        private LvwComparerMoisture m_LvwComparer;

        public event MessageEventHandler ShowMessage;

        /// <summary>
        /// Shared by LoadMoistureReaders and OnSocketEventHandler, and holds the reader built most
        /// recently by either. It is the reader passed to RefreshUI.
        /// </summary>
        private MoistureReaderReader moistureReader = null;

        /// <summary>
        /// Filled by the "MoistureAquired" branch of OnSocketEventHandler and reused across
        /// messages, so fields left unparsed keep their earlier values.
        /// </summary>
        private MoistureReaderAquiredData m_MoistureReaderAquiredData = new MoistureReaderAquiredData();

        // socket initialization
        private bool m_socketsAllreadyInitialized = false;
        /// <summary>
        /// Fields of the last socket message after splitting on '|'. It is shared, so two messages
        /// parsed at once would overwrite each other's fields.
        /// </summary>
        private string[] moistureReaderInfo = null;

        /// <summary>
        /// These delegate types let ClearList, MakeVisible and RefreshUI call themselves again
        /// through Control.Invoke when reached from a non-UI thread.
        /// </summary>
        private delegate void ClearListCallback(string[] moistureReaders);
        private delegate void MakeVisibleCallback();
        public delegate void MarshalSocketEventDelegate(object sender, SocketMessageEventArgs e);
        private delegate void RefreshUICallback(MoistureReaderReader moistureReaderReader);

        public MoistureReaders()
        {

            InitializeComponent();
        }


        /// <summary>
        /// Clears the rows, applies the localized texts, installs the column sorter and subscribes
        /// to device events, so local device changes reach the same parser as socket messages.
        /// </summary>
        private void MoistureReaders_Load(object sender, EventArgs e)
        {
            lvwMoistureReaders.Items.Clear();
            this.UpdateMU();
            this.UpdateLanguage();

            m_LvwComparer = new LvwComparerMoisture(2, 1);
            this.lvwMoistureReaders.Sorting = SortOrder.Ascending;
            this.lvwMoistureReaders.ListViewItemSorter = m_LvwComparer;

            CTLLibrary.Devices.DeviceGenericEvent += new EventHandler(Devices_DeviceGenericEvent);
        }

        /// <summary>
        /// Rebuilds the reader table from the device library and shows it. If Add throws for a
        /// duplicate name, that reader is skipped and the loop goes on with the next one.
        /// </summary>
        public void LoadMoistureReaders()
        {
            m_MoistureReadersReader.Clear();
            foreach (MoistureReader p in MoistureReaderLibrary.MoistureReaders.Values)
            {
                try
                {
                    moistureReader = new MoistureReaderReader();
                    moistureReader.Name = p.Name;
                    moistureReader.RefID = p.Guid.ToString();
                    moistureReader.Stability = p.Stability;
                    moistureReader.Message = p.ErrorMessage;
                    m_MoistureReadersReader.Add(moistureReader.Name, moistureReader);
                }
                catch (Exception) {
                }
            }
            // Only the last reader built in the loop is passed here, and it is null when the
            // library is empty. MoistureReadersToList still walks the whole table.
            RefreshUI(moistureReader);
            // Shares the same table object with EDLibrary, so later additions or removals here are
            // also seen there.
            EDLibrary.Devices = m_MoistureReadersReader;
            CTLLibrary.Devices.DeviceGenericEvent += new EventHandler(Devices_DeviceGenericEvent);
            
        }

        /// <summary>
        /// Turns a local device event into the same '|'-separated text a socket client would send.
        /// The fields are Name, Guid, CommandResults, MoisturePercentage, TestWeight, Temperature,
        /// MoistureID, host name and Class, each followed by '|'. Split on '|', these land at
        /// indexes 0 to 8, with the trailing constant and EOF at index 9.
        /// </summary>
        void Devices_DeviceGenericEvent(object sender, EventArgs e)
        {
            if (sender is MoistureReader)
            {
                MoistureReader MoistureReaders = ((MoistureReader)sender);
                string message = MoistureReaders.Name + "|" +
                MoistureReaders.Guid.ToString() + "|" +
                MoistureReaders.CommandResults.ToString() + "|" +
                MoistureReaders.MoisturePercentage.ToString() + "|" +
                MoistureReaders.TestWeight.ToString() + "|" +
                MoistureReaders.Temperature.ToString() + "|" +
                MoistureReaders.MoistureID.ToString() + "|" +
                System.Net.Dns.GetHostName() + "|" +
                MoistureReaders.Class.ToString() + "|";
                string serializeID = "{01BC4E3D-D5B2-456b-B4A3-A4180A802F20}";
                // A null sender marks the message as local. It then goes through the same
                // visibility check and parser as socket traffic.
                SocketClient_DataReceived(null, new SocketMessageEventArgs(message + serializeID + ManagerLibrary.EOF));
            }
        }

        /// <summary>
        /// Sockets are set up again when they were not set up before or the list is empty. The flag
        /// is then cleared, so every later Shown sets them up again.
        /// </summary>
        private void MoistureReaders_Shown(object sender, EventArgs e)
        {
            if (!m_socketsAllreadyInitialized || lvwMoistureReaders.Items.Count == 0)
                InitializeSockets();
            m_socketsAllreadyInitialized = false;
            MoistureReadersToList();
        }

        /// <summary>
        /// Detaches the handler stored in each client's EventBandler2. Any exception, such as one
        /// from a collection that changes while the loop runs, is swallowed.
        /// </summary>
        protected internal void DeInitializeSockets()
        {
            //De-initializarea socketurilor
            try
            {
                foreach (SocketClient s in ManagerLibrary.SocketClients.Values)
                    s.DataReceived -= s.EventBandler2;
            }
            catch { }
        }

        /// <summary>
        /// Removes earlier handlers before adding new ones, so each client raises
        /// SocketClient_DataReceived once per message and not once per call to this method.
        /// </summary>
        protected internal void InitializeSockets()
        {
            try
            {
                lvwMoistureReaders.Items.Clear();
                this.DeInitializeSockets();
            }
            catch { }
            //Reinitializarea socketurilor
            foreach (SocketClient s in ManagerLibrary.SocketClients.Values)
                s.DataReceived += s.EventBandler2 = new SocketMessageEventHandler(SocketClient_DataReceived);

            foreach (SocketClient s in ManagerLibrary.SocketClients.Values)
            {
                // Asks each service for its reader list. The 10 ms pause between clients spaces
                // out the requests, and the replies come back through SocketClient_DataReceived.
                s.Send("GetMoistureReaders" + ManagerLibrary.EOF);
                Thread.Sleep(10);
            }
            m_socketsAllreadyInitialized = true;
        }

        /// <summary>
        /// Control.Invoke blocks the socket or device thread until the UI thread has run
        /// MoistureReadersToList with forceRefresh set. Errors from Invoke, for example after the
        /// form is disposed, are swallowed.
        /// </summary>
        private void RefreshUI(MoistureReaderReader moistureReaderReader)
        {
            if (lvwMoistureReaders.InvokeRequired)
            {
                try
                {
                    RefreshUICallback perfDelegate = new RefreshUICallback(RefreshUI);
                    this.Invoke(perfDelegate, new object[] { moistureReaderReader });
                }
                catch { }
            }
            else
            {
                this.MoistureReadersToList(true, moistureReaderReader);
            }
        }

        /// <summary>
        /// Removes every row whose reader RefID equals any field of the split message, and drops
        /// that reader from the table by its Name.
        /// </summary>
        private void ClearList(string[] moistureReaders)
        {
            if (lvwMoistureReaders.InvokeRequired)
            {
                try
                {
                    ClearListCallback perfDelegate = new ClearListCallback(ClearList);
                    this.Invoke(perfDelegate, new object[] { moistureReaders });
                }
                catch { }
            }
            else
            {
                foreach (string s in moistureReaders)
                {
                    // Walking backwards keeps the indexes of rows not yet visited valid after
                    // Remove. The inner loop goes on after a match, so every row with that RefID
                    // is removed.
                    for (int i = lvwMoistureReaders.Items.Count - 1; i >= 0; i--)
                        if (((MoistureReaderReader)lvwMoistureReaders.Items[i].Tag).RefID.ToString() == s.ToString())
                        {
                            m_MoistureReadersReader.Remove(((MoistureReaderReader)lvwMoistureReaders.Items[i].Tag).Name);
                            lvwMoistureReaders.Items[i].Remove();
                            lvwMoistureReaders.Refresh();
                        }
                }
            }
        }

        /// <summary>
        /// Entry point for both socket and local messages. A hidden panel is shown before parsing,
        /// and any exception from either step is swallowed.
        /// </summary>
        private void SocketClient_DataReceived(object sender, SocketMessageEventArgs e)
        {
            try
            {
                if (!this.Visible)
                    MakeVisible();
                OnSocketEventHandler(sender, e);
            }
            catch { }
        }

        private void MakeVisible()
        {
            if (this.InvokeRequired)
            {
                MakeVisibleCallback c = new MakeVisibleCallback(MakeVisible);
                this.Invoke(c);
            }
            else
            {
                // The panel is docked into the main dock manager only when the current user has UI
                // settings. Otherwise it stays hidden and the message is parsed anyway.
                if (!String.IsNullOrEmpty(EDLibrary.CurrentUser.UISettings))
                    this.Show(EDLibrary.MainDockManager);
            }
        }

        /// <summary>
        /// Chooses a branch from the last '|' field of the message. "Disconnected" and "Connected"
        /// must come with EOF attached, "MoistureAquired" needs exactly four fields, and anything
        /// else is treated as a reader update.
        /// </summary>
        internal void OnSocketEventHandler(object sender, SocketMessageEventArgs e)
        {
            try
            {
                moistureReaderInfo = e.Message.Split('|');
                if (moistureReaderInfo[moistureReaderInfo.GetUpperBound(0)] == "Disconnected" + ManagerLibrary.EOF)
                {
                    // Handlers are detached while rows are cleared and the camera controller is
                    // closed, then attached again with fresh delegates stored in EventBandler2.
                    foreach (SocketClient s in ManagerLibrary.SocketClients.Values)
                        s.DataReceived -= s.EventBandler2;

                    ClearList(moistureReaderInfo);

                    //CLOSING CONNECTIONS WITH CAMERAS BOARD WHEN A SERVICE IS DISCONNECTED
                    MainForm mainForm = (MainForm)EDLibrary.MainDockManager.FindForm();
                    // The cast expects the form that hosts the main dock manager to be MainForm.
                    // Any other form makes the cast throw, and the outer catch swallows it.
                    mainForm.DisconnectCameraController();

                    foreach (SocketClient s in ManagerLibrary.SocketClients.Values)
                        s.DataReceived += s.EventBandler2 = new SocketMessageEventHandler(SocketClient_DataReceived);

                }
                else if (moistureReaderInfo[moistureReaderInfo.GetUpperBound(0)] == "Connected" + ManagerLibrary.EOF)
                {
                    // When a service reports Connected, every client is asked again for its reader
                    // list after a 100 ms pause.
                    Thread.Sleep(100);
                    foreach (SocketClient s in ManagerLibrary.SocketClients.Values)
                    {
                        s.Send("GetMoistureReaders" + ManagerLibrary.EOF);
                        Thread.Sleep(10);
                    }
                }
                else if (moistureReaderInfo.GetUpperBound(0) == 3 && moistureReaderInfo[moistureReaderInfo.GetUpperBound(0)] == "MoistureAquired" + ManagerLibrary.EOF)
                {
                    try
                    {
                        // For example, "12.5|7|OK|MoistureAquired"+EOF gives MoisturePercent 12.5,
                        // MoistureID "7" and Message "OK". The invariant culture keeps '.' as the
                        // decimal point, and a bad number leaves the earlier percentage in place.
                        m_MoistureReaderAquiredData.MoisturePercent = Convert.ToDecimal(moistureReaderInfo[0], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                    }
                    catch { }
                    m_MoistureReaderAquiredData.MoistureID = moistureReaderInfo[1];
                    m_MoistureReaderAquiredData.Message = moistureReaderInfo[2];
                }
                else
                {
                    // Only Name, and sometimes Message, is set on this new reader. The table is
                    // not changed here, so RefreshUI restyles an existing row with that name.
                    moistureReader = new MoistureReaderReader();
                    moistureReader.Name = moistureReaderInfo[0];
                    // For local messages, index 8 is the Class and index 2 is CommandResults. A
                    // message shorter than nine fields throws here and is swallowed.
                    if (moistureReaderInfo[8] == "DICKEY-john GAC2100" && moistureReaderInfo[2] != string.Empty)
                    {
                        moistureReader.Message = "Data Available!";
                    }
                    RefreshUI(moistureReader);
                    EDLibrary.Devices = m_MoistureReadersReader;
                }
            }
            catch (Exception) { }
        }

        private void MoistureReadersToList()
        {
            MoistureReadersToList(false);
        }

        /// <summary>
        /// Adds a row for each table reader that has none, and restyles existing rows when
        /// forceRefresh is set or Stability or MoisturePercentage has changed.
        /// </summary>
        private void MoistureReadersToList(bool forceRefresh, MoistureReaderReader moistureReader)
        {
            ListViewItem plt;

            try
            {

                this.lvwMoistureReaders.SuspendLayout();
                foreach (MoistureReaderReader MoistureReader in m_MoistureReadersReader.Values)
                {
                    plt = this.GetCurrentItem(MoistureReader);
                    if (plt == null)
                    {
                        // Readers with Stability -1, or with a RefID that does not parse as a
                        // Guid, get no row.
                        if (MoistureReader.Stability == -1)
                        {
                            continue;
                        }
                        Guid MoistureReaderGuid;
                        try
                        {
                            MoistureReaderGuid = new Guid(MoistureReader.RefID);

                        }
                        catch (Exception) 
                        { 
                            continue; 
                        }
                        // A reader whose RefID already has a row ends the whole method at once, so
                        // readers later in the table are not handled on this call.
                        foreach (ListViewItem item in this.lvwMoistureReaders.Items)
                        {
                            if ((((MoistureReaderReader)item.Tag).RefID) == (MoistureReader.RefID))
                            {
                                return;
                            }
                        }

                        ListViewItem m = new ListViewItem(MoistureReaderStatus(MoistureReader));
                        m.SubItems.Add(MoistureReader.Name);
                        m.SubItems.Add(MoistureReader.Message);
                        m.Tag = MoistureReader;
                        // Stability 0 shows image 0 ("Disconnected.png") with the text
                        // "Disconnected". Any other value shows image 1, with the text that
                        // MoistureReaderStatus chose.
                        if (MoistureReader.Stability == 0)
                        {
                            m.ImageIndex = 0;
                            m.SubItems[0].Text = "Disconnected";
                        }
                        else
                            m.ImageIndex = 1;

                        this.lvwMoistureReaders.Items.Add(m);
                    }
                    else
                    {
                        // The Tag is the reader object stored when the row was added.
                        MoistureReaderReader p = (MoistureReaderReader)plt.Tag;
                        if ((p.Stability != MoistureReader.Stability) || (p.MoisturePercentage != MoistureReader.MoisturePercentage) || (forceRefresh == true))
                        {
                            foreach (ListViewItem m in this.lvwMoistureReaders.Items)
                            {
                                // Rows are matched by the Name column against the reader passed
                                // in, not against the table entry being visited. That parameter is
                                // null on the MoistureReadersToList() path.
                                if (moistureReader.Name == m.SubItems[1].Text)
                                {
                                    // A message containing "Data Available" or "Predicting" shows
                                    // image 2 and the text "Data Available". A message containing
                                    // "Error" shows image 0, and any other message shows image 1.
                                    if (moistureReader.Message.Contains("Data Available") || moistureReader.Message.Contains("Predicting"))
                                    {
                                        m.ImageIndex = 2;
                                        m.SubItems[0].Text = "Data Available";
                                    }
                                    else if (moistureReader.Message.Contains("Error"))
                                        m.ImageIndex = 0;
                                    else
                                        m.ImageIndex = 1;

                                    m.SubItems[2].Text = moistureReader.Message;
                                }
                                this.lvwMoistureReaders.Refresh();
                            }
                        }
                    }
                }
                this.lvwMoistureReaders.ResumeLayout(true);
            }
            catch (Exception)
            {
            }
        }

        private void MoistureReadersToList(bool forceRefresh)
        {
            MoistureReadersToList(forceRefresh, null);
        }

        /// <summary>
        /// Stability 1 gives the localized Ready text. Every other value gives Unstable, including
        /// 5, which SelectMoisture still accepts.
        /// </summary>
        private string MoistureReaderStatus(MoistureReaderReader moistureReader)
        {
            if (moistureReader.Stability == 1)
                return Properties.Resources.Ready;
            return Properties.Resources.Unstable;
        }

        /// <summary>
        /// Finds the row by RefID and returns null when none matches.
        /// </summary>
        private ListViewItem GetCurrentItem(MoistureReaderReader moisture)
        {
            foreach (ListViewItem moistureReader in this.lvwMoistureReaders.Items)
            {
                if (((MoistureReaderReader)moistureReader.Tag).RefID == moisture.RefID) return moistureReader;
            }
            return null;
        }

        /// <summary>
        /// Focuses the list and selects the first row whose reader has Stability 1 or 5, leaving
        /// the selection as it was when there is no such row.
        /// </summary>
        private void ChooseWeight()
        {
            this.Activate();
            this.lvwMoistureReaders.Focus();
            foreach (ListViewItem moistureReader in this.lvwMoistureReaders.Items)
            {
                if (((MoistureReaderReader)moistureReader.Tag).Stability == 1 | ((MoistureReaderReader)moistureReader.Tag).Stability == 5)
                {
                    moistureReader.Focused = moistureReader.Selected = true;
                    moistureReader.EnsureVisible();
                    return;
                }
            }
        }

        private void lvwMoistureReaders_DoubleClick(object sender, EventArgs e)
        {
            SelectMoisture();
        }

        private void lvwMoistureReaders_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter (13) selects the current row. Escape (27) raises MoistureAquired with a null
            // sender.
            if (e.KeyChar == (Char)13)
                SelectMoisture();
            else if (e.KeyChar == (Char)27 /*Escape*/)
            {
                if (MoistureAquired != null) MoistureAquired(null, new EventArgs());
            }
        }

        private void lvwMoistureReaders_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void SelectMoisture()
        {
            // Does nothing unless a row is selected and its reader has Stability 1 or 5.
            if (this.lvwMoistureReaders.SelectedItems.Count == 0 || !(((MoistureReaderReader)this.lvwMoistureReaders.SelectedItems[0].Tag).Stability == 1) && !(((MoistureReaderReader)this.lvwMoistureReaders.SelectedItems[0].Tag).Stability == 5))
                return;
            if (MoistureAquired != null) MoistureAquired(this.lvwMoistureReaders.SelectedItems[0].Tag, new EventArgs());
        }

        /// <summary>
        /// Aquire Moisture from a MoistureReader
        /// </summary>
        /// <param name="stabileMoistureReader">The MoistureReader object. It should have the Stability property equal to 1</param>
        /// <returns>Returns information about the aquisition</returns>
        public MoistureReaderAquiredData GetMoistureReaderAquiredData(MoistureReaderReader stabileMoistureReader, string productName)
        {
            // Runs the acquisition, which writes the results into the reader record, then copies
            // MoisturePercentage, MoistureID, Temperature and TestWeight into a new result object.
            MoistureReaderAquiredData MoistureReaderAquiredData = new MoistureReaderAquiredData();
            AquireMoistureFromMoistureReader(stabileMoistureReader, productName);
            MoistureReaderAquiredData.MoisturePercent = stabileMoistureReader.MoisturePercentage;
            MoistureReaderAquiredData.MoistureID = stabileMoistureReader.MoistureID;
            MoistureReaderAquiredData.Temperature = stabileMoistureReader.Temperature;
            MoistureReaderAquiredData.TestWeight = stabileMoistureReader.TestWeight;
            return MoistureReaderAquiredData;
        }

        /// <summary>
        /// Acquires from every reader with Stability 1 in turn and returns the last one's data. It
        /// returns null when no reader has Stability 1.
        /// </summary>
        public MoistureReaderAquiredData GetMoistureReaderAquiredData(string productName)
        {
            MoistureReaderAquiredData MoistureReaderAquiredData = null;
            MoistureReaderReader stabileMoistureReader = null;
            foreach (MoistureReaderReader m in m_MoistureReadersReader.Values)
            {
                if (m.Stability == 1)
                {
                    stabileMoistureReader = m;
                    MoistureReaderAquiredData = GetMoistureReaderAquiredData(stabileMoistureReader, productName);
                }
            }
            return MoistureReaderAquiredData;
        }

        /// <summary>
        /// Uses only the first reader with this name that has Stability 1. Unlike the
        /// single-argument overload, it returns an empty object and not null when there is none.
        /// </summary>
        public MoistureReaderAquiredData GetMoistureReaderAquiredData(string moistureReaderName, string productName)
        {
            foreach (MoistureReaderReader m in m_MoistureReadersReader.Values)
            {
                if (m.Name == moistureReaderName)
                {
                    if (m.Stability == 1)
                        return GetMoistureReaderAquiredData(m, productName);
                }
            }
            return new MoistureReaderAquiredData();
        }

        /// <summary>
        /// Blocks the calling thread while it talks to the device. The PREDICT path sleeps 1.5 s,
        /// then 16 s, then 1.5 s more, about 19 s in all. UpdateList makes no Invoke call, so the
        /// row changes run on whichever thread calls this method.
        /// </summary>
        private void AquireMoistureFromMoistureReader(MoistureReaderReader stabileMoistureReader, string productName)
        {
            string result = "";
            string error = "";
            string ID = "";
            foreach (MoistureReader m in MoistureReaderLibrary.MoistureReaders.Values)
            {
                try
                {
                    // Device records are matched to the reader by Name, and each match is handled.
                    // An exception for one device is shown in a message box and the loop goes on.
                    if (m.Name == stabileMoistureReader.Name)
                    {
                        if (m.Class == "DICKEY-john GAC2100")
                        {
                            // Results are read without sending a command. The reply must have
                            // exactly 15 comma-separated fields: product at 8, moisture at 3, test
                            // weight at 4, temperature at 5. These Convert.ToDecimal calls use the
                            // invariant culture, like the parse on the socket path.
                            result = m.GetResults();
                            string[] array = result.Split(',');
                            if (array.Length == 15)
                            {
                                stabileMoistureReader.MoistureID = "0";
                                stabileMoistureReader.ProductName = array[8];
                                stabileMoistureReader.MoisturePercentage = Convert.ToDecimal(array[3], CultureInfo.InvariantCulture);
                                stabileMoistureReader.TestWeight = Convert.ToDecimal(array[4], CultureInfo.InvariantCulture);
                                stabileMoistureReader.Temperature = Convert.ToDecimal(array[5], CultureInfo.InvariantCulture);
                                UpdateList(m.Name, 1,"Prediction Complete");
                                m.ResetData();
                            }
                            else
                            {
                                m.ErrorMessage = string.Empty;
                                stabileMoistureReader.MoistureID = string.Empty;
                                stabileMoistureReader.ProductName = string.Empty;
                                // Invalid or missing results set all three numbers to -123.123 and
                                // clear the ID and product name. The error branches below do the
                                // same.
                                stabileMoistureReader.MoisturePercentage = -123.123m;
                                stabileMoistureReader.TestWeight = -123.123m;
                                stabileMoistureReader.Temperature = -123.123m;
                                MessageBox.Show("Invalid Results","Moisture Reader",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                                UpdateList(m.Name, 1, "Invalid Results");
                            }
                        }
                        else
                        {
                            // The other path asks for a prediction for productName, checks the
                            // device for errors, reads the ID, waits for the measurement and then
                            // asks for the results of that ID.
                            this.Cursor = Cursors.WaitCursor;
                            // sending PREDICT command for the product
                            m.WriteCommand("PREDICT " + productName);
                            // UpdateList gives any message containing "Predicting" or "Reading"
                            // image 2, so the row shows activity while the thread sleeps.
                            UpdateList(m.Name, 1, "Predicting " + productName);
                            // delay after PREDICT command sent
                            Thread.Sleep(1500);
                           
                            error = m.CheckForErrors();

                            if (error == string.Empty)
                            {
                                // This ID is sent back with "PREDICT? " and must match the first
                                // field of the result.
                                ID = m.GetMoistureID();
                                //wait approximately 16s for measurements to be performed
                                UpdateList(m.Name, 1, "Reading...");
                                Thread.Sleep(16000);

                                // sending predict? command with ID received in RESP command
                                m.WriteCommand("PREDICT? " + ID);
                               
                                
                                error = m.CheckForErrors();
                                if (error == string.Empty)
                                {
                                    //waiting for a valid result
                                    Thread.Sleep(1500);

                                    result = m.GetResults();
                                    string[] array = result.Split(',');
                                    // Results are taken only when the first field echoes the
                                    // requested ID. Otherwise the values are marked invalid and
                                    // the row shows "Invalid Results".
                                    if (array[0] == ID)
                                    {
                                        stabileMoistureReader.MoistureID = array[0];
                                        stabileMoistureReader.ProductName = array[1];
                                        stabileMoistureReader.MoisturePercentage = Convert.ToDecimal(array[3], CultureInfo.InvariantCulture);
                                        stabileMoistureReader.TestWeight = Convert.ToDecimal(array[4], CultureInfo.InvariantCulture);
                                        // Temperature is converted with CelsiusToFahrenheit, which
                                        // the other device class skips. For example, 20 becomes
                                        // 68.
                                        stabileMoistureReader.Temperature = CelsiusToFahrenheit(Convert.ToDecimal(array[5], CultureInfo.InvariantCulture));
                                        UpdateList(m.Name, 1, "Prediction Complete");
                                    }
                                    else
                                    {
                                        stabileMoistureReader.MoistureID = string.Empty;
                                        stabileMoistureReader.ProductName = string.Empty;
                                        stabileMoistureReader.MoisturePercentage = -123.123m;
                                        stabileMoistureReader.TestWeight = -123.123m;
                                        stabileMoistureReader.Temperature = -123.123m;
                                        UpdateList(m.Name, 1, "Invalid Results");
                                    }
                                    // sending DUMP command
                                    m.WriteCommand("DUMP");
                                    // The Dumping status only lasts until the Ready update that
                                    // follows.
                                    UpdateList(m.Name, 1, "Dumping");
                                }
                                else
                                {
                                    MessageBox.Show(error, "Moisture Reader Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    UpdateList(m.Name, 1, "Error: " + error);
                                    m.ErrorMessage = string.Empty;
                                    stabileMoistureReader.MoistureID = string.Empty;
                                    stabileMoistureReader.ProductName = string.Empty;
                                    stabileMoistureReader.MoisturePercentage = -123.123m;
                                    stabileMoistureReader.TestWeight = -123.123m;
                                    stabileMoistureReader.Temperature = -123.123m;
                                }
                            }
                            // This catches a failure from either error check. When error is empty
                            // the row ends as "Ready", since appending the empty string changes
                            // nothing.
                            if (error != string.Empty)
                            {
                                MessageBox.Show(error, "Moisture Reader Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                UpdateList(m.Name, 1, "Error: " + error);
                                m.ErrorMessage = string.Empty;
                                stabileMoistureReader.MoistureID = string.Empty;
                                stabileMoistureReader.ProductName = string.Empty;
                                stabileMoistureReader.MoisturePercentage = -123.123m;
                                stabileMoistureReader.TestWeight = -123.123m;
                                stabileMoistureReader.Temperature = -123.123m;
                            }
                            else
                                UpdateList(m.Name, 1, "Ready" + error);
                            this.Cursor = Cursors.Default;
                        }
                        // Runs after both device paths, once for every device that matches by
                        // Name.
                        m.ResetResults();
                        
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
            }
        }


        private decimal CelsiusToFahrenheit(decimal celsius)
        {
            // Computes celsius times 1.8 plus 32, so 25 gives 77 and -40 gives -40.
            return Convert.ToDecimal((celsius * Convert.ToDecimal(1.8)) + 32);
        }


        /// <summary>
        /// Finds rows by the Name column. "Reading" and "Predicting" messages show image 2, "Error"
        /// messages show image 0, and any other message, such as "Prediction Complete", "Dumping"
        /// or "Invalid Results", shows image 1 with the Ready status text. The message always goes
        /// into the Message column.
        /// </summary>
        private void UpdateList(string name, int status, string message)
        {
            foreach (ListViewItem m in this.lvwMoistureReaders.Items)
            {
                if (name == m.SubItems[1].Text)
                {
                    if (message.Contains("Reading") || message.Contains("Predicting"))
                        m.ImageIndex = 2;
                    else if (message.Contains("Error"))
                        m.ImageIndex = 0;
                    else
                    {
                        m.ImageIndex = 1;
                        m.SubItems[0].Text = Properties.Resources.Ready;
                    }
                    m.SubItems[2].Text = message;
                }
                this.lvwMoistureReaders.Refresh();
            }
        }

        #region IUICustomize Members
        /// <summary>
        /// Sets the panel title, tab text and the Status and Name headers from resources. The
        /// Message header keeps the text from InitializeComponent.
        /// </summary>
        public void UpdateLanguage()
        {
            this.Text = base.TabText = Properties.Resources.MoistureReaders;
            this.lvwMoistureReaders.Columns[0].Text = Properties.Resources.Status;
            this.lvwMoistureReaders.Columns[1].Text = Properties.Resources.Name;
        }

        public void UpdateMU()
        {
        }

        public void UpdatePrices()
        {
        }

        public void UpdateSecurity()
        {
        }

        #endregion

        /// <summary>
        /// Points the sorter at the clicked column and flips the sort order on every click, even
        /// when the column changes, before sorting again.
        /// </summary>
        private void lvwScales_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Set the new sorting column.
            ((LvwComparerMoisture)this.lvwMoistureReaders.ListViewItemSorter).Column = e.Column;

            // Toggle the sorting order.
            if (this.lvwMoistureReaders.Sorting == SortOrder.Ascending) this.lvwMoistureReaders.Sorting = SortOrder.Descending;
            else this.lvwMoistureReaders.Sorting = SortOrder.Ascending;

            // Sort.
            this.lvwMoistureReaders.Sort();
        }


    }
}
