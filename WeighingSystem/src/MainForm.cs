/*
 * Starts the main weighing window once a user is signed in. It restores the docking layout, wires
 * order-editor, device and socket events, starts the device controller and a TCP listener on port
 * 8888, and can set up periodic iW8 synchronization on a background timer. Device events and
 * socket requests lead to pipe-separated records being sent back through
 * ManagerLibrary.SocketServer, each ending in ManagerLibrary.EOF. Incoming requests are told apart
 * by the keyword just before EOF, and their fields are read by splitting on '|'. Sync progress
 * arrives from the sync's own thread and is marshalled to the UI thread with Invoke before the
 * status-bar progress bar is touched.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Collections;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using TelreTia.Common.AppManagement;
using TelreTia.Common.iW8Sync;
using TelreTia.Common.Editors;
using TelreTia.Common.Localization;
using TelreTia.Common.Cryptography;
using TelreTia.Common.DBEngine;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.CompetitorImport;
using TelreTia.Common.Settings;
using TelreTia.Devices.Controller;
using TelreTia.Devices;
using TelreTia.Devices.Common;
using TelreTia.Common.UIControls;
using System.Net.Sockets;

using Weighing_System.Properties;

namespace Weighing_System
{
    public partial class MainForm : Content, IUICustomize
    {
       
        #region Form events

        /// <summary>
        /// Form load event
        /// </summary>
        /// <param name="sender">Initiator</param>
        /// <param name="e">Event arguments</param>
        private void MainForm_Load(object sender, EventArgs e)
        {
            
            // Fires CheckTimeAndEmail at once and then every 60000 ms (one minute) on a
            // thread-pool thread. The timer is created before the signed-in user check, so it runs
            // even when the rest of the load is skipped.
            m_EmailTimer = new System.Threading.Timer(new TimerCallback(CheckTimeAndEmail), null, 0, 60000);
            AppLibrary.MainDockManager = dockManager;
            // Sets the UI culture on this thread, so text resolved on the UI thread from here on
            // uses LocLibrary.CultureInfo.
            Thread.CurrentThread.CurrentUICulture = LocLibrary.CultureInfo;

            // Everything else in the load depends on a signed-in user. With no user, only the
            // timer, the dock manager and the culture above are set.
            if (EDLibrary.CurrentUser != null)
            {
                string layoutPath;
                UnicodeEncoding encoding;
                byte[] persistData;

                try
                {
                    DBAccess.UseCachedObjects = true;
                    EDLibrary.MainDockManager = dockManager;
                    // An open splash screen is reused and is only recreated when it is absent or
                    // disposed, so the ShowMessage calls below always have a live window.
                    if (EDLibrary.SplashScreen == null || EDLibrary.SplashScreen.IsDisposed)
                    {
                        EDLibrary.SplashScreen = new SplashScreen(TelreTiaApplications.WeighingSystem);
                    }
                    EDLibrary.SplashScreen.ShowMessage("Loading application settings...");
                    AppLibrary.LoadSettings();
                    AppLibrary.SetApplicationSettings();
                    EDLibrary.EditedOrdersCollections = new MainOrderEditorCollection();
                    EDLibrary.ScaleWeightsManager = new ScaleWeightsManager(m_ScalesForm);
                    EDLibrary.MoistureReaderManager = new MoistureReaderManager(m_MoistureReaderForm);
                    EDLibrary.EditedOrdersCollections.OrdersCountChanged += new EventHandler(EditedOrdersCollections_OrdersCountChanged);
                    EDLibrary.EditedOrdersCollections.ActiveOrderChanged += new EventHandler(EditedOrdersCollections_ActiveOrderChanged);
                    EDLibrary.EditedOrdersCollections.ActiveOrderFinished += new EventHandler(EditedOrdersCollections_ActiveOrderFinished);
                    EDLibrary.EditedOrdersCollections.ShowMessage += new MessageEventHandler(EditedOrdersCollections_ShowMessage);
                    EDLibrary.EditedOrdersCollections.ActiveOrderPictureRequest += new EventHandler(EditedOrdersCollections_ActiveOrderPictureRequest);
                    EDLibrary.EditedOrdersCollections.ActiveOrderPictureRequestSave += new EventHandler(EditedOrdersCollections_ActiveOrderPictureRequestSave);

                    CheckLicenseOnHold();
                    dockManager.ActiveDocumentChanged += new EventHandler(dockManager_ActiveDocumentChanged);

                    // The layout file next to the executable is only a fallback. A non-blank
                    // per-user UISettings string takes precedence over it.
                    layoutPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "WeighingSystemUI.config");
                    if ((EDLibrary.CurrentUser.UISettings != null) && (EDLibrary.CurrentUser.UISettings.Trim().Length > 0))
                    {
                        // The stored layout string is turned into UTF-16 bytes with
                        // UnicodeEncoding so the dock manager can read it as an XML stream.
                        // Persisted content names are mapped back to windows through
                        // GetContentFromPersistString.
                        encoding = new UnicodeEncoding();
                        persistData = encoding.GetBytes(EDLibrary.CurrentUser.UISettings);
                        using (MemoryStream serializationStream = new MemoryStream(persistData, 0, persistData.Length))
                        {
                            serializationStream.Position = 0;
                            dockManager.LoadFromXml(serializationStream, new DeserializeDockContent(GetContentFromPersistString));
                        }
                    }
                    else
                    {
                        if (File.Exists(layoutPath))
                        {
                            dockManager.LoadFromXml(layoutPath, new DeserializeDockContent(GetContentFromPersistString));
                        }
                    }


                    LoadCombos();
                    // Replication menu items appear only when telretia.common.replication.exe
                    // exists in the application base directory. The synchronize item also requires
                    // Engine.IsReplicationSubscriber and is enabled under the same condition.
                    replicationToolsToolStripMenuItem.Visible = toolStripSeparator33.Visible = File.Exists(AppDomain.CurrentDomain.BaseDirectory + "telretia.common.replication.exe");
                    syncronizeWithCetralDatabaseToolStripMenuItem.Visible = tssSyncronize.Visible = syncronizeWithCetralDatabaseToolStripMenuItem.Enabled = (Engine.IsReplicationSubscriber 
                                                                                                                                                              && File.Exists(AppDomain.CurrentDomain.BaseDirectory + "telretia.common.replication.exe"));

                    // Admin and SQL query items are shown only when the lower-cased profile name
                    // is exactly "administrators"; for example "Administrators" matches and
                    // "Admins" does not.
                    tssAdmin.Visible = adminToolStripMenuItem.Visible = tssSqlQuery.Visible = sqlQueryAnalyserToolStripMenuItem.Visible = (EDLibrary.CurrentUser.Profile.Name.ToLower() == "administrators");
                    // The success flag is set before the status bar is filled and before devices
                    // start, so a failure later in this block still leaves it true.
                    m_LoadSuccesfully = true;
                    DisplayInfoOnStatusBar();

                    SetLibrary.InitializeCultureInfo();
                    AppLibrary.SetApplicationSecurity();

                    AppLibrary.ShowSelector(Editors.WeighingQueue);

                    UpdateLanguage();
                    UpdateSecurity();
                    //Initialize the application
                    EDLibrary.SplashScreen.ShowMessage("Loading devices...");
                    // The terminal library gets a fresh list holding only the current database
                    // connection string.
                    TerminalLibrary.DatabaseConnections = new ArrayList();
                    TerminalLibrary.DatabaseConnections.Add(DBAccess.ConnectionString);

                    CTLLibrary.TerminalLogSize = new DeviceManagerSettings(null, null).TerminalLogSize;
                    // Devices are loaded, then the generic-event handler is attached, then Start
                    // is called, so events raised once the devices run reach
                    // Devices_DeviceGenericEvent.
                    CTLLibrary.Devices.Load();

                    CTLLibrary.Devices.DeviceGenericEvent += new System.EventHandler(Devices_DeviceGenericEvent);
                    CTLLibrary.Devices.Start();

                    // DataReceived is attached before InitializeSockets and before listening
                    // begins, so the first incoming request is already routed to
                    // SocketServer_DataReceived.
                    ManagerLibrary.SocketServer.DataReceived += new SocketMessageEventHandler(SocketServer_DataReceived);
                    InitializeSockets();

                    // StopListen is tried first and any error from it is ignored, so a server that
                    // is not yet listening does not abort the load. Listening then restarts on TCP
                    // port 8888.
                    try
                    {
                        ManagerLibrary.SocketServer.StopListen();
                    }
                    catch
                    {
                    }
                    ManagerLibrary.SocketServer.SocketTCPPort = 8888;
                    ManagerLibrary.SocketServer.StartListen();

                    // The cash label becomes "$" if any cash machine reports Connected, and the
                    // cards button is shown if any RFID device is present. Both start cleared, so
                    // they reflect only the devices loaded now.
                    lblCashMachine.Text = "";
                    tsbShowCards.Visible = false;
                    foreach (TelreTia.Devices.Common.Device d in TelreTia.Devices.Controller.CTLLibrary.Devices)
                    {
                        if (d is TelreTia.Devices.CashMachine)
                            if (((TelreTia.Devices.CashMachine)d).CashMachineStatus == TelreTia.Devices.CashMachineStatus.Connected)
                                lblCashMachine.Text = "$";
                        if (d is TelreTia.Devices.RFID)
                            tsbShowCards.Visible = true;
                    }
                    // A non-zero drawer ID means a drawer is assigned. The modal confirmation
                    // runs, the drawer is reloaded, and its balance rounded to two places replaces
                    // the label; for example 15.678 shows as "15.68".
                    if (BOLibrary.CashDrawer.ID != 0)
                    {
                        try
                        {
                            CashDrawerConfirmation form = new CashDrawerConfirmation(BOLibrary.CashDrawer, 0);
                            form.TopLevel = true;
                            form.TopMost = true;
                            form.ShowDialog();
                            BOLibrary.CashDrawer.Reload();
                            lblCashMachine.Text = Math.Round(BOLibrary.CashDrawer.Balance, 2).ToString("0.00");
                        }
                        catch (Exception ex)
                        {
                            // If the confirmation or reload throws, the drawer reference is
                            // cleared to null and the load goes on.
                            BOLibrary.CashDrawer = null;
                        }
                    }

                    UpdateCameraComboBoxInMedia();

                    // iW8 setup
                    activity = new Activities();
                    // Writes an activity row for the user with the next reference number for
                    // "Activities" in the current company. Type 3 and Presence 1 are stored as
                    // given.
                    activity.UserID = EDLibrary.CurrentUser.ID;
                    activity.RefNo = (int)DBAccess.GetNextRefNo("Activities", BOLibrary.CurrentCompany);
                    activity.Type = 3;
                    activity.Presence = 1;
                    activity.Write();

                    // iW8 sync is tried only when the company has both a non-zero iW8 company ID
                    // and location ID and the license enables it. On every other path the sync
                    // progress bar is hidden.
                    if (BOLibrary.CurrentCompany.iW8_CompanyId != 0 && BOLibrary.CurrentCompany.iW8_LocationId != 0)
                    {
                        try
                        {
                            if (ManagerLibrary.LicenseManagerEx.LicenseIW8Enabled)
                            {
                                iW8 = new TelreTia.Common.iW8Sync.iW8Sync();
                                iW8Files = new TelreTia.Common.iW8Sync.iW8FileSync();
                                EDLibrary.SplashScreen.ShowMessage("Checking iW8 Connection...");
                                // GoodConnection decides whether sync is on for this session. The
                                // file container, image folder, provisioning and timer are handled
                                // only when it succeeds.
                                EDLibrary.TelretiaSyncEnabled = iW8.GoodConnection();
                                if (EDLibrary.TelretiaSyncEnabled)
                                {
                                    // The file-sync button follows the container check made before
                                    // any create call.
                                    EDLibrary.TelretiaFileSyncEnabled = iW8Files.CloudContainerExist();
                                    if (!EDLibrary.TelretiaFileSyncEnabled) iW8Files.CreateCloudContainer();
                                    if (EDLibrary.TelretiaFileSyncEnabled) tsbFileSync.Visible = true; else tsbFileSync.Visible = false;
                                    // Creates the iW8_images folder under BOLibrary.MediaPath when
                                    // it does not exist.
                                    if (!Directory.Exists(BOLibrary.MediaPath + @"\iW8_images\"))
                                    {
                                        EDLibrary.SplashScreen.ShowMessage("Creating iW8 Image Directory...");
                                        Directory.CreateDirectory(BOLibrary.MediaPath + @"\iW8_images\");
                                    }

                                    EDLibrary.SplashScreen.ShowMessage("Good iW8 Connection...");
                                    syncProgress.Visible = true;
                                    // Full provisioning runs when BOLibrary.iW8ProvisioningNeeded
                                    // is set, and in that case iW8.ProvisioningNeeded is not
                                    // called. Otherwise it runs only when that call reports a
                                    // need; if not, plain SetupSync is used.
                                    if (BOLibrary.iW8ProvisioningNeeded || iW8.ProvisioningNeeded())
                                    {
                                        EDLibrary.SplashScreen.ShowMessage("Provisioning Databases...");
                                        iW8.SetupSyncAndProvisionDatabases();
                                    }
                                    else
                                    {
                                        iW8.SetupSync();
                                    }
                                    // The progress handler is attached after setup, so progress
                                    // raised during the setup calls above does not reach the
                                    // progress bar.
                                    iW8.ProgressChanged += new TelreTia.Common.iW8Sync.iW8Sync.EventHandler(iW8_ProgressChanged);
                                    int iW8TimerInterval = 0;
                                    // Maps the stored interval index to milliseconds: 0 is 5
                                    // minutes (300000), 1 is 15, 2 is 30 and 3 is 60 minutes.
                                    // Index 4 gives -1, and any other index leaves 0.
                                    switch (BOLibrary.CurrentCompany.iW8_SyncInterval)
                                    {
                                        case 0: iW8TimerInterval = 300000; break;
                                        case 1: iW8TimerInterval = 900000; break;
                                        case 2: iW8TimerInterval = 1800000; break;
                                        case 3: iW8TimerInterval = 3600000; break;
                                        case 4: iW8TimerInterval = -1; break;
                                    }
                                    // Both branches run the first sync one second (1000 ms) after
                                    // creation. A non-positive interval uses Timeout.Infinite, so
                                    // exactly one sync runs and none repeat.
                                    if (iW8TimerInterval > 0)
                                    {
                                        iW8Timer = new System.Threading.Timer(new TimerCallback(iW8Sync), null, 1000, iW8TimerInterval);
                                    }
                                    else
                                    {
                                        iW8Timer = new System.Threading.Timer(new TimerCallback(iW8Sync), null, 1000, Timeout.Infinite); // disabled
                                    }
                                }
                                else syncProgress.Visible = false;
                            }
                            else syncProgress.Visible = false;
                        }
                        catch (Exception setupex)
                        {
                            // Write event to the database
                            Event ev = new Event();
                            // A setup error is stored as an Event row holding the exception
                            // message instead of being shown, and the load continues.
                            ev.ApplicationName = "Weighing System";
                            ev.EventDate = System.DateTime.Now;
                            ev.Department = BOLibrary.CurrentDepartment;
                            ev.Description = "IW8 Sync Error";
                            ev.EventType = EventLogEntryType.Error;
                            ev.ExtraInfo = setupex.Message;
                            // Resolves the host entry from the local host name and keeps the last
                            // IPv4 (InterNetwork) address in its list. With none, the address part
                            // stays empty, for example "HOST ()  ".
                            IPAddress[] addressList = Dns.GetHostEntry(Dns.GetHostEntry("LocalHost").HostName).AddressList;
                            string ipaddr = string.Empty;
                            foreach (IPAddress addr in addressList)
                            { if (addr.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork) ipaddr = addr.ToString(); }
                            ev.Host = Dns.GetHostEntry("LocalHost").HostName + " (" + ipaddr + ")  ";
                            ev.UserName = EDLibrary.CurrentUser.Name;
                            ev.Module = "IW8 Setup";
                            ev.Write();
                        }

                    }
                    else syncProgress.Visible = false;

                    // This success audit entry is written only when device, socket and iW8 setup
                    // above did not throw.
                    ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.SuccessAudit, AppDomain.CurrentDomain.FriendlyName, "Application started", string.Empty,
                        BOLibrary.CurrentDepartment, null, EDLibrary.CurrentUser.Name);

                    // The welcome screen and what's-new window are read from per-user app
                    // settings, with true passed as the default value. Both are shown owned by
                    // this form.
                    if (Convert.ToBoolean(DBAccess.GetAppSetting("ShowWelcomeScreen", true, null, null, EDLibrary.CurrentUser).Value))
                        m_WelcomeScreen.Show(this);

                    if (Convert.ToBoolean(DBAccess.GetAppSetting("ShowWhatsNew", true, null, null, EDLibrary.CurrentUser).Value))
                        m_WhatsNew.Show(this);

                    EDLibrary.SplashScreen.Done();
                    registerToolStripMenuItem.Visible = ManagerLibrary.LicenseManager.CanRegister;

                    // Once enabled, the message timer ticks every 3000 ms. Its Elapsed event is
                    // raised on a thread-pool thread because no synchronizing object is set here.
                    m_MessageTimer = new System.Timers.Timer(3000);
                    m_MessageTimer.Elapsed += new System.Timers.ElapsedEventHandler(m_MessageTimer_Elapsed);

                    // With NTEP in use, the unit menus and the upgrade item are hidden and the
                    // NTEP label is shown; without it, the reverse.
                    if (EDLibrary.UseNTEP)
                    {
                        units1ToolStripMenuItem.Visible = false;
                        unitsToolStripMenuItem.Visible = false;
                        tslNTEP.Visible = true;
                        upgradeToNTEPVersionToolStripMenuItem.Visible = false;
                    }
                    else
                    {
                        units1ToolStripMenuItem.Visible = true;
                        unitsToolStripMenuItem.Visible = true;
                        tslNTEP.Visible = false;
                        upgradeToNTEPVersionToolStripMenuItem.Visible = true;
                    }

                    // In the weighing system application, a user whose decrypted password equals a
                    // fixed string gets the upgrade item back. It is labelled "Upgrade" when NTEP
                    // is off and "Downgrade" when it is on.
                    if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                    {
                        if (new Encryptor().Decrypt(EDLibrary.CurrentUser.Password) == "PASSWORD_PLACEHOLDER")
                        {
                            upgradeToNTEPVersionToolStripMenuItem.Visible = true;
                            if (EDLibrary.UseNTEP == false)
                                upgradeToNTEPVersionToolStripMenuItem.Text = "Upgrade to NTEP Version";
                            else
                                upgradeToNTEPVersionToolStripMenuItem.Text = "Downgrade from NTEP Version";
                        }
                    }

                    // Moisture readers are loaded, and their menu shown, only for departments
                    // whose business type is MoistureReader.
                    if (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.MoistureReader)
                        m_MoistureReaderForm.LoadMoistureReaders();

                    if (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.MoistureReader)
                        moistureReadersToolStripMenuItem.Visible = true;
                    else
                        moistureReadersToolStripMenuItem.Visible = false;

                    tsddSettings.Visible = false;
                    toolStripSeparator5.Visible = false;

                    ShowTabs();
                }
                catch (Exception ex)
                {
                    // Any failure in the load shows the full exception text and logs its message
                    // and stack trace. The size restore and support-agreement check below still
                    // run.
                    MessageBox.Show(ex.ToString());
                    ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, AppDomain.CurrentDomain.FriendlyName, ex.Message, ex.StackTrace, BOLibrary.CurrentDepartment, null, EDLibrary.CurrentUser.Name);
                }
                finally
                {
                    DBAccess.UseCachedObjects = true;
                    // Whatever the outcome, the cached-object flag is left on, and a primary
                    // screen exactly 1024 pixels wide maximizes the window.
                    if (Screen.PrimaryScreen.Bounds.Width == 1024) WindowState = FormWindowState.Maximized;
                }

                try
                {
                    // Settings.Default.Size is read as "width,height". For example, "1280,800" in
                    // a 1920x1040 working area gives a 1280x800 window placed at ((1920-1280)/2,
                    // (1040-800)/2) = (320, 120), which is then maximized. A missing or malformed
                    // value is ignored by the empty catch.
                    string _tempSize = Settings.Default.Size;
                    Size = new Size(Convert.ToInt32(_tempSize.Split(',')[0]), Convert.ToInt32(_tempSize.Split(',')[1]));
                    Location = new Point((Screen.GetWorkingArea(this.Location).Width - this.Width) / 2,
                                                                (Screen.GetWorkingArea(this.Location).Height - this.Height) / 2);
                    WindowState = FormWindowState.Maximized;
                }
                catch { }


                // The support agreement setting is read with a default of "0". While it is "0",
                // the agreement form opens non-modally on every load.
                AppSetting supportAgreement = DBAccess.GetAppSetting("SupportAgreement", "0", null, null, EDLibrary.CurrentUser);
                if (supportAgreement.Value == "0")
                {
                    SupportAgreementForm agreement = new SupportAgreementForm();
                    agreement.Show();
                }
            }
        }

        /// <summary>
        /// Invoke runs the update on the UI thread and waits for it, so this handler can be called
        /// from a non-UI sync thread. Total changes become the maximum and applied changes the
        /// value.
        /// </summary>
        void iW8_ProgressChanged(int totalChanges, int totalApplied)
        {
            this.Invoke(new MethodInvoker(() => { IncrementProgressBar(totalChanges, totalApplied); }));
        }
 

        /// <summary>
        /// Increments progress bar
        /// </summary>
        /// <param name="value"></param>
        /// <param name="max"></param>
        private void IncrementProgressBar(int max, int value)
        {
            // The tooltip reads "value of max"; for example (120, 30) gives "30 of 120". Maximum
            // is set before Value so a value above the old maximum is accepted, while a value
            // above the new maximum throws.
            syncProgress.ToolTipText = value.ToString() + " of " + max.ToString();
            syncProgress.Step = 1;
            syncProgress.Maximum = max;
            syncProgress.Value = value;
            if (max == 0 && value == 0) syncProgress.Value = 0;
        }


        /// <summary>
        /// Runs as the timer callback on a thread-pool thread. The database sync comes first, then
        /// the file sync, but only while EDLibrary.TelretiaFileSyncEnabled is set.
        /// </summary>
        void iW8Sync(object obj)
        {
            iW8.Sync();
            if (EDLibrary.TelretiaFileSyncEnabled) iW8Files.SyncFiles();
        }

        /// <summary>
        /// Devices generic event
        /// </summary>
        /// <param name="sender">Initiator</param>
        /// <param name="e">Event arguments</param>
        void Devices_DeviceGenericEvent(object sender, EventArgs e)
        {
            // Any generic device event leads to weight records being sent for scales; other device
            // types are skipped.
            foreach (TelreTia.Devices.Common.Device d in TelreTia.Devices.Controller.CTLLibrary.Devices)
            {
                if (d is TelreTia.Devices.Scale)
                {

                    SendWeight(d as TelreTia.Devices.Scale);
                }
            }
        }


        /// <summary>
        /// Sends one status record for each scale in the controller's device list to socket
        /// clients. The format is name|guid|status|weight|unit|split flag|host name|guid|fixed GUID
        /// marker, followed by EOF.
        /// </summary>
        public void SendWeight(TelreTia.Devices.Scale scale)
        {
            string decSign = "";
            foreach (TelreTia.Devices.Common.Device d in TelreTia.Devices.Controller.CTLLibrary.Devices)
            {
                if (d is TelreTia.Devices.Scale)
                {
                    // The number format is built from the scale's decimal count: 2 gives
                    // "###,##0.00" and 0 gives "###,##0". With invariant formatting, 1234.5 at 2
                    // decimals is sent as "1,234.50".
                    decSign = "###,##0" + (((TelreTia.Devices.Scale)d).DecimalsCount > 0 ? "." : string.Empty) + new String(Convert.ToChar("0"), ((TelreTia.Devices.Scale)d).DecimalsCount);
                    // The status field is "-1" when the scale is not available for weighings and
                    // "Busy" when its hardware communicator is busy; otherwise it is the
                    // ScaleStatus name. The split flag is "1" or "0".
                    ManagerLibrary.SocketServer.Send(d.Name + "|" + d.Guid.ToString() + "|" +
                        ((!(d as TelreTia.Devices.Scale).AvailableForWeighings) ? "-1" :
                            ((d as TelreTia.Devices.Scale).HardwareCommunicator.Status == DeviceStatus.Busy) ? DeviceStatus.Busy.ToString() :
                                                    (d as TelreTia.Devices.Scale).ScaleStatus.ToString()) + "|" +
                        ((TelreTia.Devices.Scale)d).Weight.ToString(decSign, System.Globalization.CultureInfo.InvariantCulture.NumberFormat) + "|" +
                        ((TelreTia.Devices.Scale)d).MeasurementUnit.ToString() + "|" +
                        ((((TelreTia.Devices.Scale)d).SplitWeighing) ? "1" : "0") + "|" +
                        System.Net.Dns.GetHostName() + "|" + d.Guid.ToString() +
                                                               "|{01BC4E3D-D5B2-456b-B4A3-A4180A802F20}" + ManagerLibrary.EOF);
                }
            }
        }

        /// <summary>
        /// SocketServer_DataReceived event
        /// </summary>
        /// <param name="sender">Initiator</param>
        /// <param name="e">Event arguments</param>
        private void SocketServer_DataReceived(object sender, SocketMessageEventArgs e)
        {
            // Any exception in a branch silently ends handling of that message, and no reply is
            // sent.
            try
            {
                // "GetScales" must be the whole message. The other requests match on the keyword
                // just before EOF, so an "AquirePictureTablet" message never matches the
                // "AquirePicture" branch.
                if (e.Message == "GetScales" + ManagerLibrary.EOF)
                {
                    foreach (TelreTia.Devices.Common.Device device in TelreTia.Devices.Controller.CTLLibrary.Devices)
                    {
                        if (device is TelreTia.Devices.Scale | device is TelreTia.Devices.Camera)
                        {
                            // Each scale or camera is handled five times, 50 ms apart, so the
                            // handler blocks for about 250 ms per such device. A scale left in
                            // Weighing status is set back to On before each send.
                            for (int i = 0; i < 5; i++)
                            {
                                if (device is TelreTia.Devices.Scale && ((TelreTia.Devices.Scale)device).ScaleStatus == TelreTia.Devices.ScaleStatuses.Weighing)
                                    ((TelreTia.Devices.Scale)device).ScaleStatus = TelreTia.Devices.ScaleStatuses.On;
                                SendWeight(device as TelreTia.Devices.Scale);
                                Thread.Sleep(50);
                            }
                        }
                    }
                }
                else if (e.Message.EndsWith("WeighingComplete" + ManagerLibrary.EOF) == true)
                {
                    string[] tags = e.Message.Split('|');
                    // A message without '|' splits into one element (upper bound 0) and is
                    // ignored. In the branches that compare it, tags[0] is a device GUID.
                    if (tags.GetUpperBound(0) == 0) return;

                    foreach (TelreTia.Devices.Common.Device d in TelreTia.Devices.Controller.CTLLibrary.Devices)
                    {
                        int weighingQueue;

                        // tags[1] is the weighing queue number, and a non-numeric value becomes 0.
                        // Cameras move their pictures on every completion, whatever GUID was sent.
                        try { weighingQueue = Convert.ToInt32(tags[1]); }
                        catch { weighingQueue = 0; }

                        if (d is TelreTia.Devices.Scale && d.Guid.ToString() == tags[0])
                            (d as TelreTia.Devices.Scale).WeighingComplete(weighingQueue);

                        if (d is TelreTia.Devices.Camera)
                            (d as TelreTia.Devices.Camera).MovePictures();
                    }
                }
                else if (e.Message.EndsWith("AquireWeight" + ManagerLibrary.EOF) == true)
                {
                    string[] tags = e.Message.Split('|');
                    if (tags.GetUpperBound(0) == 0) return;
                    foreach (TelreTia.Devices.Common.Device d in TelreTia.Devices.Controller.CTLLibrary.Devices)
                    {
                        if (d is TelreTia.Devices.Scale && d.Guid.ToString() == tags[0])
                        {
                            // The matching scale's reading is returned as weight with two decimals
                            // (invariant, e.g. "1,234.50")|scale ID|scale weighing
                            // ID|WeightAquired, followed by EOF.
                            ScaleAquiredData sad = (d as TelreTia.Devices.Scale).AquireWeight();
                            ManagerLibrary.SocketServer.Send(sad.Weight.ToString("###,##0.00", System.Globalization.CultureInfo.InvariantCulture.NumberFormat) +
                                "|" + sad.ScaleID.ToString() + "|" + sad.ScaleWeighingID.ToString() + "|WeightAquired" + ManagerLibrary.EOF);
                        }
                    }
                }
                else if (e.Message.EndsWith("PrintOrderToTerminal" + ManagerLibrary.EOF) == true)
                {
                    string[] tags = e.Message.Split('|');
                    if (tags.GetUpperBound(0) == 0) return;
                    foreach (TelreTia.Devices.Common.Device d in TelreTia.Devices.Controller.CTLLibrary.Devices)
                    {
                        if (d is TelreTia.Devices.Terminal && d.Guid.ToString() == tags[0])
                        {
                            Order order = new Order();
                            // tags[1] is the order ID read into a new Order, which the terminal
                            // with GUID tags[0] prints. A non-numeric ID throws and is dropped by
                            // the outer catch.
                            order.Read(Convert.ToInt32(tags[1]));
                            (d as TelreTia.Devices.Terminal).TerminalController.PrintGenericTicket(order);
                        }
                    }
                }
                else if (e.Message.EndsWith("AquirePicture" + ManagerLibrary.EOF) == true)
                {
                    string[] tags = e.Message.Split('|');
                    if (tags.GetUpperBound(0) == 0) return;
                    foreach (TelreTia.Devices.Common.Device d in TelreTia.Devices.Controller.CTLLibrary.Devices)
                    {
                        if (d is TelreTia.Devices.Camera)
                        {
                            TelreTia.Devices.Camera camera = d as TelreTia.Devices.Camera;

                            // Every camera receives the full tag array, and no GUID filter is
                            // applied here.
                            DoAquirePictureAction(camera, tags);
                        }
                    }
                }
                else if (e.Message.EndsWith("RenamePictures" + ManagerLibrary.EOF) == true)
                {
                    // Needs at least three fields (upper bound 2), and both names must pass
                    // IsFileNameOnly; otherwise the message is ignored.
                    string[] tags = e.Message.Split('|');
                    //tags[1] - the old name
                    //tags[2] - the new name
                    if (tags.GetUpperBound(0) < 2) return;
                    if (!IsFileNameOnly(tags[1]) || !IsFileNameOnly(tags[2])) return;
                    foreach (TelreTia.Devices.Common.Device d in TelreTia.Devices.Controller.CTLLibrary.Devices)
                    {
                        if (d is TelreTia.Devices.Camera)
                        {
                            TelreTia.Devices.Camera camera = d as TelreTia.Devices.Camera;
                            // Every camera renames the pictures and then moves them, so the move
                            // sees the new names.
                            camera.RenamePictures(tags[1], tags[2]);
                            camera.MovePictures();
                        }
                    }
                }
                else if (e.Message.EndsWith("AquirePictureTablet" + ManagerLibrary.EOF) == true)
                {
                    string[] tags = e.Message.Split('|');
                    if (tags.GetUpperBound(0) == 0) return;
                    foreach (TelreTia.Devices.Common.Device d in TelreTia.Devices.Controller.CTLLibrary.Devices)
                    {
                        if (d is TelreTia.Devices.Camera)
                        {
                            TelreTia.Devices.Camera camera = d as TelreTia.Devices.Camera;
                            // As in the plain picture request, every camera gets the full tag
                            // array with no GUID filter.
                            DoAquirePictureActionTablet(camera, tags);
                        }
                    }
                }
            }
            catch(Exception ex)
            {
            }
        }

        /// <summary>
        /// Checks that a picture name has no folder part
        /// </summary>
        /// <param name="name">Picture name</param>
        private static bool IsFileNameOnly(string name)
        {
            // Returns true only for a non-null name with none of Path.GetInvalidFileNameChars,
            // which include both directory separators on Windows, and that is not "." or "..". For
            // example "img01.jpg" passes, while "a\b.jpg" and ".." fail.
            return name != null && name.IndexOfAny(Path.GetInvalidFileNameChars()) < 0 && name != "." && name != "..";
        }
        #endregion

    }
}
