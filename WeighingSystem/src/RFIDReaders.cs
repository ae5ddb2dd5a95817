/*
 * Lists the RFID readers of the device library in a docked panel and turns each newly read card
 * into a weighing order. On load, a snapshot of every reader is built into a Hashtable keyed by
 * reader name. The handler subscribes to each reader's SettingsChanged and publishes the table to
 * EDLibrary.Devices. Later changes refresh the snapshot and marshal RefreshUI to the UI thread,
 * where RFIDToList adds or updates rows and, for a new card ID on a READY reader, runs
 * LoadCardData. That call opens the order for manual editing or weighs, saves and prints it, after
 * which WaitToScan polls once a second until reading may resume. The field m_RFID is the shared
 * "current reader" that every card, scale and menu action uses; a second tab lists today's
 * WEIGHING entries from that reader's XML log.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
namespace Weighing_System
{
    using TelreTia.Common.AppManagement;
    using TelreTia.Common.Cryptography;
    using TelreTia.Common.Editors;
    using TelreTia.Common.BusinessObjects;
    using TelreTia.Common.DBEngine;
    using TelreTia.Devices;
    using TelreTia.Devices.Common;
    using TelreTia.Devices.Controller;
    using TelreTia.Common.Scanners;
    using TelreTia.Common.Settings;

    using TelreTia.Common.UIControls;
    using TelreTia.Common.Payments;

    public class RFIDReaders : TelreTia.Common.UIControls.Content, IUICustomize
    {
        public event MessageEventHandler ShowMessage;

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tpReaders;
        private TelreTia.Common.UIControls.ListViewDoubleBuffered lvwRFID;
        private System.Windows.Forms.ColumnHeader colStatus;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader colID;
        private System.Windows.Forms.ColumnHeader colScale;
        private System.Windows.Forms.TabPage tpLog;
        private System.Windows.Forms.ImageList imgLst;
        private System.Windows.Forms.ContextMenuStrip cmRFID;
        private System.Windows.Forms.ToolStripMenuItem cmItemReadCard;
        private System.Windows.Forms.ToolStripMenuItem cmItemClearCard;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem cmItemStartStopReader;
        private System.Windows.Forms.ToolStripMenuItem cmItemResetReader;
        private System.Windows.Forms.ToolStripMenuItem cmItemViewLog;
        private System.Windows.Forms.ToolStripMenuItem cmItemSendGoSignal;
        private System.Windows.Forms.ToolStripMenuItem cmItemAutoweigh;
        private TelreTia.Common.UIControls.ListViewDoubleBuffered lvwRFIDLog;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;

        /// <summary>
        /// The reader every action works on; it is replaced by UpdateRFIDReaders and by clicking a
        /// row. Until then it is a fresh instance with no name, which RefreshWeighingLog handles by
        /// falling back to the first row.
        /// </summary>
        private TelreTia.Devices.RFID m_RFID = new TelreTia.Devices.RFID();
        /// <summary>
        /// Last snapshot built by AddRFIDReader or LoadRFIDReaders; after a load it holds the last
        /// reader enumerated, or stays null when the library has none.
        /// </summary>
        private TelreTia.Common.BusinessObjects.RFIDReader rfidReader = null;
        /// <summary>
        /// Snapshots keyed by reader name. Hashtable.Add throws for a name already present, and the
        /// surrounding catch swallows that, so the first snapshot for a name is kept.
        /// </summary>
        private Hashtable m_RFIDReader = new Hashtable();
        /// <summary>
        /// Per-card working state, rebuilt by LoadCardData for each card; m_OrderLine is also read
        /// by AquireWeightInDefaultMU to choose between the S1 and S2 fields.
        /// </summary>
        private Order m_Order = null;
        private Card m_Card = null;
        private VehicleWeight m_VehicleWeight = new VehicleWeight();
        private OrderLine m_OrderLine = new OrderLine();
        private Unit m_DefaultUnit = new Unit();
        /// <summary>
        /// Started by WaitToScan; while it is enabled RFIDToList does not resume scanning after a
        /// card, leaving that to signalTimer_Event.
        /// </summary>
        private Timer signalTimer = new Timer();

        /// <summary>
        /// Copied from the most recently processed reader; LoadCardData weighs automatically only
        /// when this is true and the card data is complete.
        /// </summary>
        private bool m_IsAutoWeighing = false;
        /// <summary>
        /// Set by LoadCardData when the card lacks a required link (department, vehicle, client,
        /// supplier, haulier, product or a single vehicle weight).
        /// </summary>
        private bool incompleteData = false;
        /// <summary>
        /// Last card ID handled, so repeated refreshes reporting the same card do not load it
        /// twice; the reset, clear and read menu items empty it so the same card is accepted again.
        /// </summary>
        private string m_LastCardID = "";
        /// <summary>
        /// When non-zero, DoAutoWeighing uses this weight and m_AcquisitionDate instead of reading
        /// the scale; it is set back to 0 after each saved weighing.
        /// </summary>
        private decimal m_AcquiredWt = 0;
        /// <summary>
        /// Grams per scale unit, set by SetMeasurementUnits; 1 until that runs.
        /// </summary>
        private decimal m_DisplayUnitConversionFactor = 1;
        private DateTime m_AcquisitionDate = DateTime.Now;

        private System.ComponentModel.IContainer components = null;

        #region Public Methods

        /// <summary>
        /// Stops each library reader with this name and removes rows whose Name column matches. The
        /// snapshot in m_RFIDReader is kept, so a later refresh can add the row again unless the
        /// reader then reports DISCONNECTED.
        /// </summary>
        public void StopReader(string name)
        {
            foreach (RFID rfid in RFIDLibrary.RFIDs.Values)
            {
                if (rfid.Name == name)
                {
                    rfid.Stop(rfid.CardType);

                    for (int i = 0; i <= lvwRFID.Items.Count - 1; i++)
                    {
                        if (lvwRFID.Items[i].SubItems[1].Text == name)
                            lvwRFID.Items[i].Remove();
                    }

                    lvwRFID.Refresh();
                }
            }
        }
        #endregion
        public RFIDReaders()
        {
            // Init the components
            InitializeComponent();
        }

        #region Event Handlers

        /// <summary>
        /// Readers are listed before the log is read because RefreshWeighingLog may take the reader
        /// name from the first row. The device event is hooked last so readers appearing later are
        /// added through AddRFIDReader.
        /// </summary>
        private void RFIDReaders_Load(object sender, System.EventArgs e)
        {
            UpdateMU();
            UpdateLanguage();

            LoadRFIDReaders();

            RefreshWeighingLog();

            TelreTia.Devices.Controller.CTLLibrary.Devices.DeviceGenericEvent += new EventHandler(Devices_DeviceGenericEvent);
        }

        private void RFIDReaders_FormClosing(object sender, FormClosingEventArgs e)
        {
            TelreTia.Devices.Controller.CTLLibrary.Devices.DeviceGenericEvent += new EventHandler(Devices_DeviceGenericEvent);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Only RFID devices are turned into rows; other devices raising the generic event are
        /// ignored.
        /// </summary>
        private void Devices_DeviceGenericEvent(object sender, EventArgs e)
        {
            if (sender is TelreTia.Devices.RFID)
                AddRFIDReader(sender);
        }

        private void RFID_LoadRFIDReader(TelreTia.Devices.RFID sender, RFIDEventArgs e)
        {
            LoadRFIDReaders();
        }

        /// <summary>
        /// Raised by a reader, possibly off the UI thread, which is why the update ends in
        /// RefreshUI rather than touching the list directly.
        /// </summary>
        private void RFID_SettingsChanged(TelreTia.Devices.RFID sender, RFIDEventArgs e)
        {
            UpdateRFIDReaders(sender);
        }

        /// <summary>
        /// Refreshes the snapshot matching this reader and makes the reader current. A match needs
        /// both the reader name and its scale name, so a reader moved to another scale finds no
        /// snapshot and nothing is updated.
        /// </summary>
        private void UpdateRFIDReaders(TelreTia.Devices.RFID rfid)
        {
            m_RFID = rfid;

            foreach (TelreTia.Common.BusinessObjects.RFIDReader Reader in m_RFIDReader.Values)
            {
                if (Reader.Name == m_RFID.Name && Reader.Scale == m_RFID.Scale.Name)
                {
                    try
                    {
                        Reader.Name = m_RFID.Name;
                        Reader.RefID = m_RFID.Name;

                        Reader.Scale = m_RFID.Scale.Name;
                        Reader.IPAddress = m_RFID.IPAddress;
                        Reader.COMPort = m_RFID.CommPort;
                        Reader.CardType = m_RFID.CardType;
                        Reader.ConnType = m_RFID.ConnType;
                        Reader.TCPPort = m_RFID.TCPPort;
                        // The card ID here comes from the reader's Text, while AddRFIDReader and
                        // LoadRFIDReaders take it from CARD_ID.
                        Reader.CardID = m_RFID.Text;

                        // Status to Stability: DISCONNECTED -1, READY 1, BUSY 2; any other status
                        // leaves the previous value. Values 1 and 2 double as image indices, and
                        // -1 is drawn with image 0.
                        if (m_RFID.RFIDStatuses == RFIDStatuses.DISCONNECTED)
                            Reader.Stability = -1;
                        else if (m_RFID.RFIDStatuses == RFIDStatuses.READY)
                            Reader.Stability = 1;
                        else if (m_RFID.RFIDStatuses == RFIDStatuses.BUSY)
                            Reader.Stability = 2;

                        m_IsAutoWeighing = m_RFID.AutoWeighing;

                        // Called once per matched snapshot, and the refresh it triggers may load a
                        // card from this reader.
                        RefreshUI(Reader);

                        // Update the dictionary
                        EDLibrary.Devices = m_RFIDReader;
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Builds and registers a snapshot for one reader in the same way as LoadRFIDReaders. A
        /// reader whose Scale is null throws on Scale.Name and, through the empty catch, is not
        /// added.
        /// </summary>
        private void AddRFIDReader(object temp)
        {
            if (temp != null)
            {
                RFID rfid = (temp as TelreTia.Devices.RFID);
                try
                {
                    this.rfidReader = new TelreTia.Common.BusinessObjects.RFIDReader();

                    this.rfidReader.Name = rfid.Name;
                    this.rfidReader.RefID = rfid.Name;

                    this.rfidReader.Scale = rfid.Scale.Name;
                    this.rfidReader.IPAddress = rfid.IPAddress;
                    this.rfidReader.COMPort = rfid.CommPort;
                    this.rfidReader.CardType = rfid.CardType;
                    this.rfidReader.ConnType = rfid.ConnType;
                    this.rfidReader.TCPPort = rfid.TCPPort;
                    this.rfidReader.CardID = rfid.CARD_ID;

                    if (rfid.RFIDStatuses == RFIDStatuses.DISCONNECTED)
                        this.rfidReader.Stability = -1;
                    else if (rfid.RFIDStatuses == RFIDStatuses.READY)
                        this.rfidReader.Stability = 1;
                    else if (rfid.RFIDStatuses == RFIDStatuses.BUSY)
                        this.rfidReader.Stability = 2;

                    m_IsAutoWeighing = rfid.AutoWeighing;

                    this.rfidReader.AutoWeighing = rfid.AutoWeighing;

                    CTLLibrary.LogRFIDWeighingInfo(rfid, System.DateTime.Now + "-UPDATE: " + rfid.Name + " Loaded.");

                    rfid.SettingsChanged += new RFIDEventHandler(RFID_SettingsChanged);

                    m_RFIDReader.Add(rfid.Name, this.rfidReader);
                }
                catch (Exception)
                {
                }
            }
            // Runs even when temp is null, in which case it refreshes with whatever snapshot was
            // built last.
            RefreshUI(this.rfidReader);

            // Update the dictionary
            EDLibrary.Devices = m_RFIDReader;
        }

        /// <summary>
        /// Each reader has its own try, so a reader that throws, for example one with no scale, is
        /// skipped while the others are still listed.
        /// </summary>
        private void LoadRFIDReaders()
        {
            foreach (RFID rfid in RFIDLibrary.RFIDs.Values)
            {
                try
                {
                    this.rfidReader = new TelreTia.Common.BusinessObjects.RFIDReader();

                    this.rfidReader.Name = rfid.Name;
                    this.rfidReader.RefID = rfid.Name;

                    this.rfidReader.Scale = rfid.Scale.Name;
                    this.rfidReader.IPAddress = rfid.IPAddress;
                    this.rfidReader.COMPort = rfid.CommPort;
                    this.rfidReader.CardType = rfid.CardType;
                    this.rfidReader.ConnType = rfid.ConnType;
                    this.rfidReader.TCPPort = rfid.TCPPort;
                    this.rfidReader.CardID = rfid.CARD_ID;

                    if (rfid.RFIDStatuses == RFIDStatuses.DISCONNECTED)
                        this.rfidReader.Stability = -1;
                    else if (rfid.RFIDStatuses == RFIDStatuses.READY)
                        this.rfidReader.Stability = 1;
                    else if (rfid.RFIDStatuses == RFIDStatuses.BUSY)
                        this.rfidReader.Stability = 2;

                    m_IsAutoWeighing = rfid.AutoWeighing;

                    this.rfidReader.AutoWeighing = rfid.AutoWeighing;

                    CTLLibrary.LogRFIDWeighingInfo(rfid, System.DateTime.Now + "-UPDATE: " + rfid.Name + " Loaded.");

                    rfid.SettingsChanged += new RFIDEventHandler(RFID_SettingsChanged);

                    m_RFIDReader.Add(rfid.Name, this.rfidReader);
                }
                catch (Exception)
                {
                }
            }

            // Only one refresh call is made, but RFIDToList walks every snapshot and adds any
            // missing row, so all non-disconnected readers appear.
            RefreshUI(this.rfidReader);

            // Update the dictionary
            EDLibrary.Devices = m_RFIDReader;
        }
        /// <summary>
        /// Refresh without forcing or a target snapshot.
        /// </summary>
        private void RFIDToList()
        {
            RFIDToList(false);
        }
        /// <summary>
        /// Walks every snapshot and handles three cases. A row that exists but belongs to a
        /// different reader than the target is left alone. A missing row is added unless the reader
        /// is disconnected. An existing row is rewritten from the target when its stability changed
        /// or forceRefresh is set. Card loading happens from the third case, so it runs on the UI
        /// thread and blocks it during dialogs and weighing. Any exception is swallowed.
        /// </summary>
        private void RFIDToList(bool forceRefresh, TelreTia.Common.BusinessObjects.RFIDReader rfidReader)
        {
            try
            {
                lvwRFID.SuspendLayout();

                ListViewItem tmpListItem;
                ListViewItem listViewItem;
                TelreTia.Common.BusinessObjects.RFIDReader tmp_rfidReader;

                foreach (TelreTia.Common.BusinessObjects.RFIDReader Reader in m_RFIDReader.Values)
                {
                    // Rows are matched to snapshots by RefID, which both snapshot builders set
                    // equal to the reader name.
                    tmpListItem = GetCurrentItem(Reader);

                    if (rfidReader != null && rfidReader.RefID != Reader.Name && tmpListItem != null)
                    {
                        // do nothing
                    }
                    else if (tmpListItem == null)
                    {
                        // Not exist in the list, check to see if exist in m_RFIDReader

                        if (Reader.Stability == -1)
                        {
                            // Disconnected readers without a row are never added; they show only
                            // if their row existed before they disconnected.
                            continue;
                        }

                        foreach (ListViewItem li in lvwRFID.Items)
                        {
                            // This return leaves the whole method, not just this reader, so
                            // snapshots after it in the table are not processed on this pass.
                            if ((li.Tag as TelreTia.Common.BusinessObjects.RFIDReader).RefID == Reader.Name)
                                return;
                        }

                        listViewItem = new ListViewItem(RFIDStatus(Reader)); // Status
                        listViewItem.SubItems.Add(Reader.Name); // Name
                        listViewItem.SubItems.Add(Reader.Scale); // Scale
                        listViewItem.SubItems.Add(Reader.CardID); // ID
                        listViewItem.Tag = Reader; // RFID Device

                        // Stability is 1 or 2 here, because -1 was skipped above.
                        listViewItem.ImageIndex = Reader.Stability; // Image Index

                        if (Reader.Stability == -1)
                            listViewItem.ImageIndex = 0;

                        lvwRFID.Items.Add(listViewItem);
                    }
                    else
                    {
                        // Exist in list, update list from m_RFIDReader
                        tmp_rfidReader = tmpListItem.Tag as TelreTia.Common.BusinessObjects.RFIDReader;
                        // RefreshUI always passes forceRefresh true, so in practice a row with a
                        // target is rewritten on every refresh.
                        if (tmp_rfidReader.Stability != rfidReader.Stability || forceRefresh)
                        {
                            if (rfidReader.Stability != -1)
                            {
                                tmpListItem.SubItems[0].Text = RFIDStatus(rfidReader); // Status
                                tmpListItem.SubItems[1].Text = rfidReader.Name; // Name
                                tmpListItem.SubItems[2].Text = rfidReader.Scale; // Scale
                                tmpListItem.SubItems[3].Text = rfidReader.CardID; // ID
                                tmpListItem.Tag = rfidReader; // RFID Device

                                tmpListItem.ImageIndex = rfidReader.Stability; // Image Index

                                if (rfidReader.Stability == -1)
                                    tmpListItem.ImageIndex = 0;

                                // The trigger tests the current reader's status, not this
                                // snapshot's. Example: card "A" arrives, m_LastCardID becomes "A"
                                // and the card loads; a second refresh still showing "A" is
                                // ignored until the ID changes or a menu item empties
                                // m_LastCardID.
                                if (m_RFID.RFIDStatuses == RFIDStatuses.READY && rfidReader.CardID != m_LastCardID)
                                {
                                    m_LastCardID = rfidReader.CardID;

                                    // An empty ID still updates m_LastCardID, so the next
                                    // non-empty read counts as a new card even if it repeats the
                                    // earlier one.
                                    if (m_LastCardID != "")
                                    {
                                        // The row is tinted only while LoadCardData runs and is
                                        // white again afterwards.
                                        tmpListItem.BackColor = System.Drawing.Color.Yellow;

                                        // Scanning is paused while the card is loaded so the
                                        // reader does not queue further reads during the dialogs
                                        // and database work; the buffer is cleared before resuming
                                        // so a read taken in that time is not handled as a new
                                        // arrival. After an automatic weighing WaitToScan's timer
                                        // resumes it once the truck has left.
                                        m_RFID.PauseScanning();
                                        // If LoadCardData throws, control jumps to this method's
                                        // catch, so the buffer clear and the resume below are
                                        // skipped.
                                        LoadCardData(rfidReader.CardID);
                                        m_RFID.ClearBuffer();
                                        if (!signalTimer.Enabled)
                                            m_RFID.ResumeScanning(m_RFID.CardType);

                                        tmpListItem.BackColor = System.Drawing.Color.White;
                                    }
                                }
                                else
                                {
                                    tmpListItem.BackColor = System.Drawing.Color.White;
                                }
                            }
                            else
                            {
                                // A disconnected reader keeps its row, with the card ID column
                                // blanked and image 0.
                                tmpListItem.SubItems[0].Text = RFIDStatus(rfidReader); // Status
                                tmpListItem.SubItems[1].Text = rfidReader.Name; // Name
                                tmpListItem.SubItems[2].Text = rfidReader.Scale; // Scale
                                tmpListItem.SubItems[3].Text = ""; // ID
                                tmpListItem.Tag = rfidReader; // RFID Device

                                tmpListItem.ImageIndex = rfidReader.Stability; // Image Index

                                if (rfidReader.Stability == -1)
                                    tmpListItem.ImageIndex = 0;
                            }
                        }
                    }
                }

                // Paired with SuspendLayout so all row changes of one pass are laid out together.
                lvwRFID.ResumeLayout(true);
            }
            catch (Exception)
            {
            }
        }
        private void RFIDToList(bool forceRefresh)
        { 
            RFIDToList(forceRefresh, null);
        }
        /// <summary>
        /// Status text for the first column: Stability 1 shows the snapshot's automatic or manual
        /// mode, 2 shows the Working resource, and any other value shows Disconnected.
        /// </summary>
        private string RFIDStatus(TelreTia.Common.BusinessObjects.RFIDReader rfidReader)
        {
            switch (rfidReader.Stability)
            {
                case 1:
                    //Stable
                    if (rfidReader.AutoWeighing)
                        return "Automatic";
                    else
                        return "Manual";
                case 2:
                    //No Vehicle
                    return Properties.Resources.Working;
                default:
                    // Disconnected
                    return Properties.Resources.Disconnected;
            }
        }
        /// <summary>
        /// Linear search by RefID; returns null when no row carries this reader. Every row's Tag is
        /// expected to hold an RFIDReader snapshot.
        /// </summary>
        private ListViewItem GetCurrentItem(TelreTia.Common.BusinessObjects.RFIDReader rfid)
        {
            foreach (ListViewItem item in lvwRFID.Items)
            {
                if ((item.Tag as TelreTia.Common.BusinessObjects.RFIDReader).RefID == rfid.RefID)
                    return item;
            }

            return null;
        }

        /// <summary>
        /// Matches RefreshUI's signature so RefreshUI can re-invoke itself on the UI thread.
        /// </summary>
        delegate void RefreshUICallback(TelreTia.Common.BusinessObjects.RFIDReader rfidReader);

        /// <summary>
        /// Looks up the active card with this reference number; quotes are doubled so the ID can
        /// sit inside the SQL literal. An unknown card can be added through the editor. A known
        /// card becomes a new in-progress order filled from the card's links, which is then either
        /// opened for editing or weighed automatically.
        /// </summary>
        private void LoadCardData(string cardID)
        {
            GenericCollection cards = new GenericCollection("Cards");
            cards.Criteria = "RecordDeleted = 0 AND RefNo = '" + (cardID ?? string.Empty).Replace("'", "''") + "'";
            cards.ReadCollection();

            if (cards.Count == 0)
            {
                // BUSY while the dialog is open, then READY again at the end of this branch, even
                // after the recursive call below has processed a newly added card.
                m_RFID.RFIDStatuses = RFIDStatuses.BUSY;

                MyMessageBox msg = new MyMessageBox("No", "Yes", "", "", "Card does not exist in database!", "Would you like to add it?", "RFID Card", true, 60);
                msg.ShowDialog(this.FindForm());
                // Button 2 is taken as the request to add the card; the editor then opens with the
                // RFID number filled in, and a created card is processed at once by calling this
                // method again.
                if (msg.ButtonClicked == 2)
                {
                    msg.ButtonClicked = 0;
                    object newCard = Editor.AddNewObject(Editors.RFID, this.FindForm(), BOLibrary.CurrentCompany, "RFID Number: " + cardID, null);
                    if (newCard != null)
                        LoadCardData(cardID);
                }

                m_RFID.RFIDStatuses = RFIDStatuses.READY;
            }
            else
            {
                incompleteData = false;
                m_RFID.RFIDStatuses = RFIDStatuses.BUSY;

                // Fresh order and line for every card, so nothing from the previous vehicle
                // carries over.
                m_Order = new Order();
                m_OrderLine = new OrderLine();

                m_Card = (Card)cards[0];
                m_Order.CardRefNo = m_Card.RefNo;
                m_Order.Status = OrderStatuses.InProgress;
                m_Order.User = EDLibrary.CurrentUser;

                // Each link is copied from the card when the order lacks it; a link missing on the
                // card marks the data incomplete. Project and supplier project are optional and
                // never set the flag.
                if (m_Order.Department.IsNew)
                {
                    if (m_Card.Department.IsNew)
                        incompleteData = true;
                    else m_Order.Department = m_Card.Department;
                }
                if (m_Order.Vehicle.IsNew)
                {
                    if (m_Card.Vehicle.IsNew)
                        incompleteData = true;
                    else m_Order.Vehicle = m_Card.Vehicle;
                }
                // With exactly one stored vehicle weight, its tare becomes the first weighing and
                // its maximum the order limit. More than one throws out of this method, and none
                // marks the data incomplete.
                if (m_Order.Vehicle.VehicleWeights.Count == 1)
                {
                    m_VehicleWeight = m_Card.Vehicle.VehicleWeights[0] as VehicleWeight;
                    m_OrderLine.S1_Weight = m_VehicleWeight.TaraWeight;
                    m_OrderLine.S1_Datetime = DateTime.Now;
                    m_OrderLine.Order_MaxWeight = m_VehicleWeight.MaxWeight;
                }
                else if (m_Order.Vehicle.VehicleWeights.Count > 1)
                    throw new Exception("Cannot continue the RFID program!");
                else
                    incompleteData = true;
                if (m_Order.Client.IsNew)
                {
                    if (m_Card.Client.IsNew)
                        incompleteData = true;
                    else m_Order.Client = m_Card.Client;
                }
                if (m_Order.Project.IsNew)
                {
                    if (!m_Card.Project.IsNew)
                        m_Order.Project = m_Card.Project;
                }
                if (m_Order.Supplier.IsNew)
                {
                    if (m_Card.Supplier.IsNew)
                        incompleteData = true;
                    else m_Order.Supplier = m_Card.Supplier;
                }
                if (m_Order.Haulier.IsNew)
                {
                    if (m_Card.Haulier.IsNew)
                        incompleteData = true;
                    else m_Order.Haulier = m_Card.Haulier;
                }
                if (m_Order.SupplierProject.IsNew)
                {
                    if (!m_Card.SupplierProject.IsNew)
                        m_Order.SupplierProject = m_Card.SupplierProject;
                }
                if (m_OrderLine.Product.IsNew)
                {
                    if (m_Card.Product.IsNew)
                        incompleteData = true;
                    else
                    {
                        m_OrderLine.Product = m_Card.Product;
                        // Only set when the product comes from the card, and the line is numbered
                        // as the first weighing.
                        m_OrderLine.Product.AutoAddProduct = true;
                        m_OrderLine.WheighingNo = 1;
                    }
                }
                // The order's reference number is its department running number as text.
                m_Order.ReferenceNo = m_Order.DepRunningNo.ToString();

                m_Order.Lines.AddLine(m_OrderLine);
                // Incomplete data or a reader in manual mode hands the order to the main form for
                // editing, after closing any orders already open for editing.
                if (incompleteData || !m_IsAutoWeighing)
                {
                    EDLibrary.EditedOrdersCollections.CloseAll();

                    (new MainForm()).AddNewRFIDWeighing(m_Order); //EdOrdersCollections
                    m_RFID.RFIDStatuses = RFIDStatuses.READY;
                }
                else
                {
                    // The licence manager counts the weighing before it is attempted;
                    // DoAutoWeighing's result is not checked here.
                    ManagerLibrary.LicenseManagerEx.WeighingAdd();
                    DoAutoWeighing(m_Order);
                }

                // Barriers and lights go to false after either path; signalTimer_Event sets them
                // back to true when scanning resumes.
                m_RFID.Scale.SetBarriers(false);
                m_RFID.Scale.SetLights(false);
            }
        }

        /// <summary>
        /// Records the scale reading into the order, marks it completed, saves, logs and optionally
        /// prints it, then starts WaitToScan. Returns false when a check or step fails, after
        /// logging the error; SQL errors are rethrown instead.
        /// </summary>
        private bool DoAutoWeighing(Order order)
        {
            OrderLine orderLine = order.Lines[0];

            try
            {
                // Each missing-scale case shows a message, marks the reader READY and throws; the
                // general catch below logs it and returns false.
                if (m_RFID.Scale == null)
                {
                    MessageBox.Show("Must connect to a scale to use the Autoweigh feature!", "Connect to Scale", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    m_RFID.RFIDStatuses = RFIDStatuses.READY; // Waiting for new vehicle to arrive
                    throw new CustomException("Scale is missing\r\nor not configured.", string.Empty);
                }

                if (!m_RFID.Scale.IsStarted)
                {
                    MessageBox.Show("Must connect to a scale to use the Autoweigh feature!", "Connect to Scale", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    m_RFID.RFIDStatuses = RFIDStatuses.READY; // Waiting for new vehicle to arrive
                    throw new Exception("Scale not enabled!");
                }

                if (m_RFID.Scale.HardwareCommunicator.Status == DeviceStatus.Disconnected)
                {
                    MessageBox.Show("Must connect to a scale to use the Autoweigh feature!", "Connect to Scale", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    m_RFID.RFIDStatuses = RFIDStatuses.READY; // Waiting for new vehicle to arrive
                    throw new Exception("Scale is disconected!");
                }

                // Must run before AquireWeightInDefaultMU so the unit factors are current; it
                // throws when the scale is not configured.
                SetMeasurementUnits();

                // A new order is being weighed for the first time. With fast tare for this vehicle
                // and department, S1 already holds the stored tare from LoadCardData, so the live
                // reading goes to S2 and one pass completes the order. Otherwise the reading
                // becomes S1.
                if (order.IsNew)
                {
                    if (m_AcquiredWt != 0)
                        order.DeliveryDate = order.S1_Datetime = m_AcquisitionDate;
                    else
                        order.DeliveryDate = order.S1_Datetime = DateTime.Now;

                    if (order.Vehicle.UseFastTaraOnDepartment(order.Department.ID) && m_VehicleWeight != null)
                    {
                        if (m_AcquiredWt != 0)
                            order.DeliveryDate = order.S1_Datetime = m_AcquisitionDate;
                        else
                            order.DeliveryDate = order.S1_Datetime = DateTime.Now;

                        orderLine.S2_Weight = (m_AcquiredWt != 0) ? m_AcquiredWt : AquireWeightInDefaultMU();
                        order.S2_Datetime = orderLine.S2_Datetime = m_AcquiredWt != 0 ? m_AcquisitionDate : DateTime.Now;
                    }
                    else
                    {
                        orderLine.S1_Weight = m_AcquiredWt != 0 ? m_AcquiredWt : AquireWeightInDefaultMU();
                    }
                }
                else
                {
                    if (m_AcquiredWt != 0)
                    {
                        orderLine.S2_Weight = m_AcquiredWt;
                        order.DeliveryDate = orderLine.S2_Datetime = order.S2_Datetime = m_AcquisitionDate;
                    }
                    else
                    {
                        orderLine.S2_Weight = AquireWeightInDefaultMU();
                        order.DeliveryDate = orderLine.S2_Datetime = order.S2_Datetime = DateTime.Now;
                    }
                }

                // Deviation is the percent gap between supplied and weighed net, computed only
                // when the order was already completed before this call. Example: supply 20000, S1
                // 35000, S2 16000, adjustment 0 gives net 19000 and deviation 1000 * 100 / 20000 =
                // 5.00.
                if (order.Status == OrderStatuses.Completed)
                { 
                    if (orderLine.SupplyWeight > 0)
                        orderLine.Deviation = 
                            Math.Round(Math.Abs((orderLine.SupplyWeight - Math.Abs(orderLine.S1_Weight - orderLine.S2_Weight) - orderLine.AdjustmentWeight) * 100 / orderLine.SupplyWeight), 2);
                }

                order.Status = OrderStatuses.Completed;

                order.Write();
                // The text after "WEIGHING: " is running number, reader name, card number and
                // time, separated by commas; RefreshWeighingLog splits it into the log tab's four
                // columns.
                CTLLibrary.LogRFIDWeighingInfo(m_RFID, DateTime.Now + "-WEIGHING: " + order.DepRunningNo + "," + m_RFID.Name + "," + order.CardRefNo + "," + DateTime.Now.ToString());

                // Cleared so the next weighing reads the scale unless a weight is stored again.
                m_AcquiredWt = 0;

                (new MainForm()).RefreshOrderList(order.ID); // EdOrdersCollections

                RefreshWeighingLog();

                // Printing follows the reader's own setting.
                if (m_RFID.PrintTicket)
                    DoPrint(order);

                // Keeps scanning paused until the timer sees the scale empty, so the same truck is
                // not read again.
                WaitToScan();

                return true;
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                CTLLibrary.LogRFIDWeighingInfo(m_RFID, DateTime.Now.ToString() + "-ERROR: " + ex);
                return false;
            }
        }

        /// <summary>
        /// A template path ending in "mrt" selects the ticket viewer path with printing on, email
        /// off and a ticket type that is not "media". Any other template goes through OrderPrint.
        /// </summary>
        private void DoPrint(Order order)
        {
            if (order == null)
                return;
            bool useMediaReportPath = false;

            AppSetting app = SetLibrary.GetAppSetting(AppSettingsItems.TicketTemplatePath);

            if (app.Value.EndsWith("mrt"))
                useMediaReportPath = true;

            if (useMediaReportPath)
                PrintOrderInStimulSoftFormat(order, true, false, "recipt");
            else
                PrintOrder(order, false);
        }

        /// <summary>
        /// Prints through an active OrderMediaViewer if one is open and stops there. Otherwise it
        /// reads the template, printer, copy count and email settings for the order's department
        /// and prints that many copies. Errors are shown in a message box.
        /// </summary>
        private void PrintOrder(Order order, bool b_SendEmail)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                foreach (IDockContent content in EDLibrary.MainDockManager.Contents)
                {
                    Content activeContent = (Content)content;
                    if (activeContent.Name == "OrderMediaViewer" && activeContent.IsActivated)
                    {
                        (activeContent as OrderMediaViewer).PrintMedia(null, null);
                        return;
                    }
                }

                Department d = BOLibrary.CurrentDepartment;
                // The current department is switched so the settings resolve for the order's
                // department, and restored once they are read.
                BOLibrary.CurrentDepartment = order.Department;

                AppSetting tempPath = SetLibrary.GetAppSetting(AppSettingsItems.TicketTemplatePath);
                AppSetting tempPrinter = SetLibrary.GetAppSetting(AppSettingsItems.DefaultPrinter);

                AppSetting copiesSetting = DBAccess.GetAppSetting("TicketCopies", 1, null, order.Department, null);
                AppSetting email = DBAccess.GetAppSetting("SendEmail", false, null, order.Department, null);

                BOLibrary.CurrentDepartment = d;

                // Example: TicketCopies "2" prints two tickets; 0 or a negative value prints none.
                for (int k = 1; k <= Convert.ToInt32(copiesSetting.Value); k++)
                {
                    OrderPrint print = new OrderPrint(order);
                    print.PrintOrder(tempPath.Value, tempPrinter.Value);
                }

                if (Convert.ToBoolean(email.Value))
                    EDLibrary.SendEmailsWithAttchamentFile(order, tempPath, string.Empty);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Viewer-based printing: each copy opens an OrderTicketViewer in the dock manager, which
        /// prints or emails as flagged and is closed at once. It returns at once when neither
        /// printing nor email is asked for.
        /// </summary>
        private void PrintOrderInStimulSoftFormat(Order order, bool printReceipt, bool sendEmail, string ticketType)
        {
            if (!printReceipt & !sendEmail)
                return;

            try
            {
                this.Cursor = Cursors.WaitCursor;

                foreach (IDockContent content in EDLibrary.MainDockManager.Contents)
                {
                    Content activeContent = (Content)content;
                    if (activeContent.Name == "OrderMediaViewer" && activeContent.IsActivated)
                    {
                        (activeContent as OrderMediaViewer).PrintMedia(null, null);
                        return;
                    }
                }

                Department d = BOLibrary.CurrentDepartment;
                BOLibrary.CurrentDepartment = order.Department;

                AppSetting tempPath = SetLibrary.GetAppSetting(AppSettingsItems.TicketTemplatePath);
                AppSetting tempPrinter = SetLibrary.GetAppSetting(AppSettingsItems.DefaultPrinter);

                AppSetting copiesSetting = DBAccess.GetAppSetting("TicketCopies", 1, null, order.Department, null);

                BOLibrary.CurrentDepartment = d;

                for (int k = 1; k <= Convert.ToInt32(copiesSetting.Value); k++)
                {
                    OrderTicketViewer media = new OrderTicketViewer();
                    media.Order = order;
                    media.Printer = tempPrinter.Value;
                    media.ShiftPressed = false;
                    media.MustSendEmails = sendEmail;
                    media.MustPrint = printReceipt;
                    // Only the ticket type "media" marks the viewer as a media report.
                    media.IsMediaReport = ticketType == "media";
                    media.TicketTemplatePath = tempPath.Value;
                    media.Icon = Weighing_System.Properties.Resources.note_view;
                    media.Text = media.TabText = "[" + order.DepRunningNo + "] " + order.VehicleRegNo;
                    media.Show(EDLibrary.MainDockManager);
                    media.Close();
                    // Example: three copies with email on send the email with the first copy only.
                    sendEmail = false; // send email only once
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Emails the ticket of a completed order using the ticket template; any failure is
        /// swallowed.
        /// </summary>
        private void SendEmails(Order order)
        {
            try
            {
                if (order.Status == OrderStatuses.Completed)
                {
                    AppSetting app = SetLibrary.GetAppSetting(AppSettingsItems.TicketTemplatePath);
                    EDLibrary.SendEmailsWithAttchamentFile(order, app, string.Empty);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Pauses reading and polls once a second through signalTimer_Event, which decides when
        /// scanning resumes. Used after an automatic weighing and by Send Go Signal.
        /// </summary>
        public void WaitToScan()
        {
            m_RFID.PauseScanning();

            signalTimer.Interval = 1000; // Check every Second!
            signalTimer.Start();
            signalTimer.Tick += new EventHandler(signalTimer_Event);
        }

        /// <summary>
        /// In automatic mode this waits until the scale reports Empty, then resumes scanning, sets
        /// barriers and lights to true, stops the timer, marks the reader READY and clears its card
        /// ID. In manual mode the same happens at the first tick, without clearing the card ID.
        /// </summary>
        public void signalTimer_Event(object sender, System.EventArgs e)
        {
            if (m_RFID.AutoWeighing)
            {
                if (m_RFID.Scale.ScaleStatus == ScaleStatuses.Empty)
                {
                    m_RFID.ResumeScanning(m_RFID.CardType);
                    m_RFID.Scale.SetBarriers(true);
                    m_RFID.Scale.SetLights(true);
                    signalTimer.Stop();

                    m_RFID.RFIDStatuses = RFIDStatuses.READY;
                    m_RFID.CARD_ID = "";
                }
            }
            else
            {
                m_RFID.ResumeScanning(m_RFID.CardType);
                m_RFID.Scale.SetBarriers(true);
                m_RFID.Scale.SetLights(true);
                signalTimer.Stop();

                m_RFID.RFIDStatuses = RFIDStatuses.READY;
            }
        }

        /// <summary>
        /// Reads the scale and converts the weight into the database unit. Example: scale in tonnes
        /// with factor 1000000, 2.5 read, base factor 1000 (kilograms) gives 2500. SetMeasurementUnits
        /// must run first.
        /// </summary>
        private decimal AquireWeightInDefaultMU()
        {
            ScaleAquiredData aquiredData = m_RFID.Scale.AquireWeight();

            // True when the scale is polled at an interval and its sample stream has both a sample
            // count and a sample start; it becomes the manual flag only when the scale returned no
            // weighing ID.
            bool value = ((m_RFID.Scale.QueryInterval > 0 && !string.IsNullOrEmpty((m_RFID.Scale.DeviceClass as ScaleClass).Stream[ScaleStreamProperties.SamplesCount].Samples) && (m_RFID.Scale.DeviceClass as ScaleClass).Stream[ScaleStreamProperties.Samples].Start != -1));

            // S1 fields are filled only for a new line with no first weight yet. A line given a
            // tare by LoadCardData therefore records this reading's scale data under S2.
            if (m_OrderLine.S1_Weight == 0 && m_OrderLine.IsNew)
            {
                m_OrderLine.S1_ScaleID = aquiredData.ScaleID;
                m_OrderLine.S1_ScaleWeighingID = aquiredData.ScaleWeighingID;
                m_OrderLine.Manuel_S1 = !string.IsNullOrEmpty(m_OrderLine.S1_ScaleWeighingID) ? false : value;
            }
            else
            {
                m_OrderLine.S2_ScaleID = aquiredData.ScaleID;
                m_OrderLine.S2_ScaleWeighingID = aquiredData.ScaleWeighingID;
                m_OrderLine.Manuel_S2 = !string.IsNullOrEmpty(m_OrderLine.S2_ScaleWeighingID) ? false : value;
            }

            // Example: scale in lb reading 1000, factor 453.59237 and base factor 1000 gives
            // 453.59237.
            return aquiredData.Weight * m_DisplayUnitConversionFactor / m_DefaultUnit.BaseFactor;
        }

        /// <summary>
        /// Marshals to the UI thread through the synchronous Invoke, then calls RFIDToList with a
        /// forced refresh for the given snapshot. Exceptions from Invoke are swallowed.
        /// </summary>
        private void RefreshUI(TelreTia.Common.BusinessObjects.RFIDReader rfidReader)
        {
            if (lvwRFID.InvokeRequired)
            {
                try
                {
                    // Invoke the RefreshUI in the original thread.
                    RefreshUICallback refresh = new RefreshUICallback(RefreshUI);
                    this.Invoke(refresh, new object[] { rfidReader });
                }
                catch
                {
                }
            }
            else
            {
                RFIDToList(true, rfidReader);
            }
        }

        /// <summary>
        /// An empty scale Guid means the scale is not configured. The factor is the number of
        /// grams per scale unit, as BaseFactor is; a unit not listed keeps the previous factor.
        /// </summary>
        private void SetMeasurementUnits()
        {
            if (m_RFID.Scale.Guid == default(Guid))
                throw new CustomException("A related device is missing\r\nor is not properly configured!", m_RFID.Name);

            // Get Default Unit
            m_DefaultUnit = new Unit();
            // The database unit ID comes from the AppDBUnit setting, defaulting to "1", and is
            // also published as BOLibrary.DatabaseMU for weight queries.
            m_DefaultUnit.Read(Convert.ToInt32(DBAccess.GetDBSettings(0, "AppDBUnit", "1")));

            // Set information for query weight
            BOLibrary.DatabaseMU = m_DefaultUnit;

            switch (m_RFID.Scale.MeasurementUnit)
            {
                case MeasurementUnits.Kg:
                    m_DisplayUnitConversionFactor = 1000;
                    break;
                case MeasurementUnits.Tonn:
                    m_DisplayUnitConversionFactor = 1000000;
                    break;
                case MeasurementUnits.g:
                    m_DisplayUnitConversionFactor = 1;
                    break;
                case MeasurementUnits.lb:
                    m_DisplayUnitConversionFactor = (decimal)453.59237;
                    break;
                case MeasurementUnits.Ton_US:
                    m_DisplayUnitConversionFactor = (decimal)907184.74;
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the log tab from the current reader's log for today. The file is Logs under the
        /// application folder, named from the reader name, a space, today's date as yyyy.MM.dd and
        /// ".Log". Only messages containing "WEIGHING:" become rows.
        /// </summary>
        private void RefreshWeighingLog()
        {
            String readerName = "";

            lvwRFIDLog.Items.Clear();

            // A reader that was never set has no name, so the first row's Name column is used;
            // with no rows the name stays null and the file name starts with the space.
            if (m_RFID.Name == null && lvwRFID.Items.Count > 0)
                readerName = lvwRFID.Items[0].SubItems[1].Text;
            else
                readerName = m_RFID.Name;
            string AppFolder = AppDomain.CurrentDomain.BaseDirectory + "\\Logs\\";
            string strLogFileName = AppFolder + readerName + " " + DateTime.Now.ToString("yyyy.MM.dd") + ".Log";

            //Check if Directory exists
            DirectoryInfo dirInfo = new DirectoryInfo(AppFolder);
            // Creates the Logs folder when missing, so the folder exists before any file check.
            if (!dirInfo.Exists)
                dirInfo.Create();

            RFIDLog dsRFIDLog = new RFIDLog();

            if (File.Exists(strLogFileName))
            {
                dsRFIDLog.ReadXml(strLogFileName, XmlReadMode.ReadSchema);
                DataView dvRFIDLog = dsRFIDLog.Tables[0].DefaultView;
                // Sorted newest first, but lvwRFIDLog has Sorting set to Descending, so the
                // ListView reorders rows by the text of the first column, the ticket number,
                // compared as strings.
                dvRFIDLog.Sort = "EventDate DESC";

                foreach (DataRowView drvRFIDLog in dvRFIDLog)
                {
                    if (drvRFIDLog["Message"].ToString().Contains("WEIGHING:"))
                    {
                        // The offset 10 skips "WEIGHING:" and the following space. Example:
                        // "...-WEIGHING: 1234,Gate1,C9,time" yields "1234", "Gate1", "C9" and
                        // "time".
                        string str_Temp = drvRFIDLog["Message"].ToString().Substring(drvRFIDLog["Message"].ToString().IndexOf("WEIGHING:") + 10);
                        string[] arr_Temp = str_Temp.Split(',');

                        ListViewItem li = new ListViewItem(arr_Temp);
                        lvwRFIDLog.Items.Add(li);
                    }
                }
                lvwRFIDLog.Refresh();
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// The reader last selected by a row click or updated through SettingsChanged.
        /// </summary>
        public Device Device
        {
            get
            {
                return m_RFID;
            }
        }

        public void UpdateLanguage()
        {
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

        #region Context Menu Handlers
        /// <summary>
        /// Makes the clicked row's library reader current and sets the menu to match. All reader
        /// actions are disabled while it is disconnected, and the start/stop label and the mode
        /// toggle show the action each would take. The menu opens only on a right click.
        /// </summary>
        private void lvwRFID_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            foreach (RFID r in RFIDLibrary.RFIDs.Values)
            {
                if (lvwRFID.SelectedItems[0].SubItems[1].Text == r.Name)
                {
                    if (r.RFIDStatuses == RFIDStatuses.DISCONNECTED)
                    {
                        cmItemReadCard.Enabled = false;
                        cmItemResetReader.Enabled = false;
                        cmItemClearCard.Enabled = false;
                        cmItemSendGoSignal.Enabled = false;
                        cmItemViewLog.Enabled = false;
                        cmItemAutoweigh.Enabled = false;
                        cmItemStartStopReader.Text = "Start Reader";
                    }
                    else
                    {
                        cmItemReadCard.Enabled = true;
                        cmItemResetReader.Enabled = true;
                        cmItemClearCard.Enabled = true;
                        cmItemSendGoSignal.Enabled = true;
                        cmItemViewLog.Enabled = true;
                        cmItemAutoweigh.Enabled = true;
                        cmItemStartStopReader.Text = "Stop Reader";
                    }

                    if (r.AutoWeighing)
                        cmItemAutoweigh.Text = "Manual";
                    else
                        cmItemAutoweigh.Text = "Automatic";

                    this.m_RFID = r;
                }
            }

            if (e.Button == MouseButtons.Right)
                cmRFID.Show(this, e.X, e.Y);
        }

        /// <summary>
        /// The action is chosen by the label set in lvwRFID_MouseClick. A connection type starting
        /// with "S" opens the serial port; any other type uses TCP/IP with the stored port and
        /// address.
        /// </summary>
        private void cmItemStartStopReader_Click(object sender, EventArgs e)
        {
            if (cmItemStartStopReader.Text == "Stop Reader")
            {
                m_RFID.Stop(m_RFID.CardType);
            }
            else
            {
                if (m_RFID.ConnType.StartsWith("S"))
                    m_RFID.StartSerial(m_RFID.CardType, m_RFID.CommPort);
                else
                    m_RFID.StartTCPIP(m_RFID.CardType, m_RFID.TCPPort, m_RFID.IPAddress);

                // A started reader is marked READY so the next card read is processed.
                m_RFID.RFIDStatuses = RFIDStatuses.READY; // Waiting for new vehicle to arrive
            }
            cmRFID.Close();

        }

        /// <summary>
        /// Empties m_LastCardID so the next card is handled as new. A serial reader is reset with
        /// an empty address.
        /// </summary>
        private void cmItemResetReader_Click(object sender, EventArgs e)
        {
            m_LastCardID = "";

            this.Cursor = Cursors.WaitCursor;

            if (m_RFID.ConnType.StartsWith("S"))
                m_RFID.Reset(m_RFID.CardType, m_RFID.ConnType, m_RFID.CommPort, "");
            else
                m_RFID.Reset(m_RFID.CardType, m_RFID.ConnType, m_RFID.CommPort, m_RFID.IPAddress);

            this.Cursor = Cursors.Default;

            MessageBox.Show("RFID reset successful!", "RFID Reset", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            cmRFID.Close();
        }

        /// <summary>
        /// Sets barriers and lights to false and starts WaitToScan, whose timer sets them back to
        /// true: at the first tick in manual mode, or once the scale is empty in automatic mode.
        /// </summary>
        private void cmItemSendGoSignal_Click(object sender, EventArgs e)
        {
            m_RFID.Scale.SetBarriers(false);
            m_RFID.Scale.SetLights(false);

            WaitToScan();
            cmRFID.Close();
        }

        /// <summary>
        /// The label names the mode to switch to; the new setting is saved on the reader.
        /// </summary>
        private void cmItemAutoweigh_Click(object sender, EventArgs e)
        {
            if (cmItemAutoweigh.Text == "Automatic")
                m_RFID.AutoWeighing = true;
            else
                m_RFID.AutoWeighing = false;

            m_RFID.Save();
            cmRFID.Close();
        }

        private void cmItemViewLog_Click(object sender, EventArgs e)
        {
            // Index 1 is the Log tab; the selection change refreshes the log through
            // tabControl1_SelectedIndexChanged.
            tabControl1.SelectedIndex = 1;
        }

        /// <summary>
        /// Clears the reader buffer and blocks the UI thread for 3 seconds. It then empties the
        /// stored card IDs and the row's Card ID column, so the same card counts as new on its next
        /// read.
        /// </summary>
        private void cmItemClearCard_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            m_RFID.ClearBuffer();

            System.Threading.Thread.Sleep(3000); // Wait the RFID card pass by the reader to clear the buffer.

            m_RFID.CARD_ID = "";
            m_RFID.Text = ""; // Card ID
            m_LastCardID = ""; // Last Card ID

            lvwRFID.SelectedItems[0].SubItems[3].Text = ""; // Card ID

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Performs the same steps as Clear Card: buffer cleared, 3-second wait, card IDs and the
        /// row's Card ID emptied.
        /// </summary>
        private void cmItemReadCard_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            m_RFID.ClearBuffer();

            System.Threading.Thread.Sleep(3000); // Wait the RFID card pass by the receiver to clear the buffer.

            m_RFID.CARD_ID = "";
            m_RFID.Text = ""; // Card ID
            m_LastCardID = ""; // Last Card ID

            lvwRFID.SelectedItems[0].SubItems[3].Text = ""; // Card ID

            this.Cursor = Cursors.Default;
        }
        #endregion

        /// <summary>
        /// The log is reread each time the Log tab is shown.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.tabControl1.SelectedIndex == 1)
                RefreshWeighingLog();
        }

        /// <summary>
        /// Wired to the log list's double click. The first column holds the running number; the
        /// matching active order with the lowest ID is opened in the print editor.
        /// </summary>
        private void tabControl1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            String ticketNo = "";
            Order order = null;

            if (e.Button == MouseButtons.Left)
            {
                ticketNo = lvwRFIDLog.SelectedItems[0].SubItems[0].Text;

                GenericCollection collection = new GenericCollection("Orders");
                collection.Criteria = "RecordDeleted = 0 AND DepRunningNo = '" + ticketNo.Replace("'", "''") + "'";
                collection.OrderBy = "ID";
                collection.ReadCollection();

                if (collection.Count != 0)
                    order = (Order)collection[0];

                if (order != null)
                    Editor.EditObject(Editors.PrintOrder, order, this.FindForm());
            }
        }

        /// <summary>
        /// Disposes the designer container, which owns the image list and context menu, before the
        /// base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Image keys 0 Disconnected, 1 Stable and 2 Working line up with the Stability values used
        /// as image indices. The log columns are ordered Ticket No., RFID Name, Card ID and Time,
        /// matching the fields of a WEIGHING log message.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RFIDReaders));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpReaders = new System.Windows.Forms.TabPage();
            this.lvwRFID = new TelreTia.Common.UIControls.ListViewDoubleBuffered();
            this.colStatus = new System.Windows.Forms.ColumnHeader();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colScale = new System.Windows.Forms.ColumnHeader();
            this.colID = new System.Windows.Forms.ColumnHeader();
            this.imgLst = new System.Windows.Forms.ImageList(this.components);
            this.tpLog = new System.Windows.Forms.TabPage();
            this.lvwRFIDLog = new TelreTia.Common.UIControls.ListViewDoubleBuffered();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.cmRFID = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmItemAutoweigh = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.cmItemReadCard = new System.Windows.Forms.ToolStripMenuItem();
            this.cmItemClearCard = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.cmItemStartStopReader = new System.Windows.Forms.ToolStripMenuItem();
            this.cmItemResetReader = new System.Windows.Forms.ToolStripMenuItem();
            this.cmItemViewLog = new System.Windows.Forms.ToolStripMenuItem();
            this.cmItemSendGoSignal = new System.Windows.Forms.ToolStripMenuItem();
            this.tabControl1.SuspendLayout();
            this.tpReaders.SuspendLayout();
            this.tpLog.SuspendLayout();
            this.cmRFID.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tpReaders);
            this.tabControl1.Controls.Add(this.tpLog);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(432, 164);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tpReaders
            // 
            this.tpReaders.Controls.Add(this.lvwRFID);
            this.tpReaders.Location = new System.Drawing.Point(4, 22);
            this.tpReaders.Name = "tpReaders";
            this.tpReaders.Padding = new System.Windows.Forms.Padding(3);
            this.tpReaders.Size = new System.Drawing.Size(424, 138);
            this.tpReaders.TabIndex = 0;
            this.tpReaders.Text = "Readers";
            this.tpReaders.UseVisualStyleBackColor = true;
            // 
            // lvwRFID
            // 
            this.lvwRFID.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.lvwRFID.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colStatus,
            this.colName,
            this.colScale,
            this.colID});
            this.lvwRFID.Cursor = System.Windows.Forms.Cursors.Default;
            this.lvwRFID.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwRFID.FullRowSelect = true;
            this.lvwRFID.Location = new System.Drawing.Point(3, 3);
            this.lvwRFID.MultiSelect = false;
            this.lvwRFID.Name = "lvwRFID";
            this.lvwRFID.Size = new System.Drawing.Size(418, 132);
            this.lvwRFID.SmallImageList = this.imgLst;
            this.lvwRFID.TabIndex = 2;
            this.lvwRFID.UseCompatibleStateImageBehavior = false;
            this.lvwRFID.View = System.Windows.Forms.View.Details;
            this.lvwRFID.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lvwRFID_MouseClick);
            // 
            // colStatus
            // 
            this.colStatus.Text = "Status";
            this.colStatus.Width = 83;
            // 
            // colName
            // 
            this.colName.Text = "Name";
            this.colName.Width = 65;
            // 
            // colScale
            // 
            this.colScale.Text = "Scale";
            // 
            // colID
            // 
            this.colID.Text = "Card ID";
            this.colID.Width = 67;
            // 
            // imgLst
            // 
            this.imgLst.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgLst.ImageStream")));
            this.imgLst.TransparentColor = System.Drawing.Color.Transparent;
            this.imgLst.Images.SetKeyName(0, "Disconnected.png");
            this.imgLst.Images.SetKeyName(1, "Stable.png");
            this.imgLst.Images.SetKeyName(2, "Working.png");
            // 
            // tpLog
            // 
            this.tpLog.Controls.Add(this.lvwRFIDLog);
            this.tpLog.Location = new System.Drawing.Point(4, 22);
            this.tpLog.Name = "tpLog";
            this.tpLog.Padding = new System.Windows.Forms.Padding(3);
            this.tpLog.Size = new System.Drawing.Size(424, 138);
            this.tpLog.TabIndex = 1;
            this.tpLog.Text = "Log";
            this.tpLog.UseVisualStyleBackColor = true;
            // 
            // lvwRFIDLog
            // 
            this.lvwRFIDLog.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.lvwRFIDLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2,
            this.columnHeader1,
            this.columnHeader3,
            this.columnHeader5});
            this.lvwRFIDLog.Cursor = System.Windows.Forms.Cursors.Default;
            this.lvwRFIDLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwRFIDLog.FullRowSelect = true;
            this.lvwRFIDLog.Location = new System.Drawing.Point(3, 3);
            this.lvwRFIDLog.MultiSelect = false;
            this.lvwRFIDLog.Name = "lvwRFIDLog";
            this.lvwRFIDLog.Size = new System.Drawing.Size(418, 132);
            this.lvwRFIDLog.Sorting = System.Windows.Forms.SortOrder.Descending;
            this.lvwRFIDLog.TabIndex = 4;
            this.lvwRFIDLog.UseCompatibleStateImageBehavior = false;
            this.lvwRFIDLog.View = System.Windows.Forms.View.Details;
            this.lvwRFIDLog.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.tabControl1_MouseDoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "RFID Name";
            this.columnHeader1.Width = 83;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Ticket No.";
            this.columnHeader2.Width = 100;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Card ID";
            this.columnHeader3.Width = 100;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Time";
            this.columnHeader5.Width = 100;
            // 
            // cmRFID
            // 
            this.cmRFID.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmItemAutoweigh,
            this.toolStripSeparator2,
            this.cmItemReadCard,
            this.cmItemClearCard,
            this.toolStripSeparator1,
            this.cmItemStartStopReader,
            this.cmItemResetReader,
            this.cmItemViewLog,
            this.cmItemSendGoSignal});
            this.cmRFID.Name = "cmRFID";
            this.cmRFID.Size = new System.Drawing.Size(162, 170);
            // 
            // cmItemAutoweigh
            // 
            this.cmItemAutoweigh.Name = "cmItemAutoweigh";
            this.cmItemAutoweigh.Size = new System.Drawing.Size(161, 22);
            this.cmItemAutoweigh.Text = "Automatic";
            this.cmItemAutoweigh.Click += new System.EventHandler(this.cmItemAutoweigh_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(158, 6);
            // 
            // cmItemReadCard
            // 
            this.cmItemReadCard.Name = "cmItemReadCard";
            this.cmItemReadCard.Size = new System.Drawing.Size(161, 22);
            this.cmItemReadCard.Text = "Read Card";
            this.cmItemReadCard.Click += new System.EventHandler(this.cmItemReadCard_Click);
            // 
            // cmItemClearCard
            // 
            this.cmItemClearCard.Name = "cmItemClearCard";
            this.cmItemClearCard.Size = new System.Drawing.Size(161, 22);
            this.cmItemClearCard.Text = "Clear Card";
            this.cmItemClearCard.Click += new System.EventHandler(this.cmItemClearCard_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(158, 6);
            // 
            // cmItemStartStopReader
            // 
            this.cmItemStartStopReader.Name = "cmItemStartStopReader";
            this.cmItemStartStopReader.Size = new System.Drawing.Size(161, 22);
            this.cmItemStartStopReader.Text = "Start Reader";
            this.cmItemStartStopReader.Click += new System.EventHandler(this.cmItemStartStopReader_Click);
            // 
            // cmItemResetReader
            // 
            this.cmItemResetReader.Name = "cmItemResetReader";
            this.cmItemResetReader.Size = new System.Drawing.Size(161, 22);
            this.cmItemResetReader.Text = "Reset Reader";
            this.cmItemResetReader.Click += new System.EventHandler(this.cmItemResetReader_Click);
            // 
            // cmItemViewLog
            // 
            this.cmItemViewLog.Name = "cmItemViewLog";
            this.cmItemViewLog.Size = new System.Drawing.Size(161, 22);
            this.cmItemViewLog.Text = "View Reader Log";
            this.cmItemViewLog.Click += new System.EventHandler(this.cmItemViewLog_Click);
            // 
            // cmItemSendGoSignal
            // 
            this.cmItemSendGoSignal.Name = "cmItemSendGoSignal";
            this.cmItemSendGoSignal.Size = new System.Drawing.Size(161, 22);
            this.cmItemSendGoSignal.Text = "Send Go Signal";
            this.cmItemSendGoSignal.Click += new System.EventHandler(this.cmItemSendGoSignal_Click);
            // 
            // RFIDReaders
            // 
            this.AllowedStates = ((TelreTia.Common.UIControls.ContentStates)(((((TelreTia.Common.UIControls.ContentStates.Float | TelreTia.Common.UIControls.ContentStates.DockLeft)
                        | TelreTia.Common.UIControls.ContentStates.DockRight)
                        | TelreTia.Common.UIControls.ContentStates.DockTop)
                        | TelreTia.Common.UIControls.ContentStates.DockBottom)));
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(432, 164);
            this.Controls.Add(this.tabControl1);
            this.HideOnClose = true;
            this.Name = "RFIDReaders";
            this.TabText = "RFID Readers";
            this.Text = "RFID Readers";
            this.Load += new System.EventHandler(this.RFIDReaders_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RFIDReaders_FormClosing);
            this.tabControl1.ResumeLayout(false);
            this.tpReaders.ResumeLayout(false);
            this.tpLog.ResumeLayout(false);
            this.cmRFID.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
