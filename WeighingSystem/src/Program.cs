/*
 * Starts the weighing application as a single instance per session and executable name, then runs
 * one of two login paths before opening the main window. IsAlreadyRunning opens a named mutex; if
 * another process already created it, SwitchToCurrentInstance brings that process's window forward
 * and this process ends. Otherwise Run prepares visual styles, the splash screen and the optional
 * schema file, then calls DoWSLogin or DOSQLLogin depending on a setting. Both paths show the
 * login dialog, may validate the database through ValidateDB, set the shared current user,
 * initialise the licence and culture, and block in Application.Run until MainForm closes. The
 * static m_WSLoginFailed flag, set by a failed web-service login, makes ValidateDB read
 * connections from the local setting instead of the service.
 */
using System;
using System.Windows.Forms;
using TelreTia.Common.UIControls;
using TelreTia.Common.Editors;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DDL;
using TelreTia.Common.DBEngine;
using System.Drawing;
using TelreTia.Common.Settings;
using System.Runtime.InteropServices;
using System.Reflection;
using TelreTia.Common.AppManagement;
using TelreTia.Devices;
using System.IO;
using System.Configuration;
using System.Diagnostics;
using Weighing_System.Connectivity;
using TelreTia.Common.Cryptography;
using System.Threading;
using Stimulsoft.Report;

namespace Weighing_System
{
    static class Program
    {
        /// <summary>
        /// Win32 ShowWindow command that restores a minimised window to its previous size and
        /// position.
        /// </summary>
        const int SW_RESTORE = 9;
        /// <summary>
        /// Kept in a static field so the handle, and with it the named mutex, stays open for as
        /// long as this process runs; a later launch then sees the name as already taken.
        /// </summary>
        private static Mutex mutex;

        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        static extern int ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll", EntryPoint = "SetForegroundWindow")]
        static extern int SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "IsIconic")]
        static extern int IsIconic(IntPtr hWnd);

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {

            // A second launch never runs Run: it only tries to activate the first instance and
            // then returns, which ends the process.
            if (IsAlreadyRunning())
                SwitchToCurrentInstance();
            else
            {
                Run();
            }

        }

        private static IntPtr GetCurrentInstanceWindowHandle()
        {
            IntPtr hWnd = IntPtr.Zero;
            Process process = Process.GetCurrentProcess();
            Process[] processes = Process.GetProcessesByName(process.ProcessName);
            // Picks the first other process with the same name, the same executable path and a
            // main window; if none qualifies, IntPtr.Zero is returned and the caller does nothing.
            foreach (Process _process in processes)
            {
                // Get the first instance that is not this instance, has the
                // same process name, and is located in the same file path as

                // this instance.
                if (_process.Id != process.Id &&
                    _process.MainModule.FileName == process.MainModule.FileName &&
                    _process.MainWindowHandle != IntPtr.Zero)
                {
                    hWnd = _process.MainWindowHandle;
                    break;
                }
            }

            return hWnd;
        }

        private static void SwitchToCurrentInstance()
        {
            IntPtr hWnd = GetCurrentInstanceWindowHandle();
            // With no window found the method does nothing, so the second launch exits silently.
            if (hWnd != IntPtr.Zero)
            {
                // Restore window if minimised. Do not restore if already in
                // normal or maximised window state, since we don't want to
                // change the current state of the window.
                if (IsIconic(hWnd) != 0)
                {
                    ShowWindow(hWnd, SW_RESTORE);
                }

                // Set foreground window.
                SetForegroundWindow(hWnd);
            }
        }

        public static void Run()
        {
            try
            {
                //Initialize visual styles
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // For an exception that escapes an event handler the .NET host shows its ThreadExceptionDialog and
                // goes on unless the user aborts, where Mono would end the program: Mono gets the host's behaviour.
                Application.ThreadException += delegate(object sender, ThreadExceptionEventArgs e) { if (new ThreadExceptionDialog(e.Exception).ShowDialog() == DialogResult.Abort) Application.Exit(); };

                //Editors, BOs, UIControls, AppManagement
                EDLibrary.CurrentApplication = TelreTiaApplications.WeighingSystem;
                // Both libraries are told which application is running before any editor or
                // business object is created.
                BOLibrary.CurrentApplication = TelreTiaApps.WeighingSystem;

                //Initialize the Splash Screen
                EDLibrary.SplashScreen = new SplashScreen(TelreTiaApplications.WeighingSystem);
                EDLibrary.SplashScreen.Splash = Properties.Resources.TelreTia_BackGround;

                //Initialize the DatabaseStructureFile
                AppLibrary.DatabaseStructureFile = new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName + "\\DBStructure.xsd";
                // Without the schema file the path is cleared, and ValidateDB then reports the
                // database as valid without checking it.
                if (!File.Exists(AppLibrary.DatabaseStructureFile))
                    AppLibrary.DatabaseStructureFile = null;

                //Do login
                if (Properties.Settings.Default.UseWS)
                {
                    // DoWSLogin returns false only when the web-service login fails with an
                    // exception; that failure falls through to the direct database login. A
                    // failure of the main window is thrown on to the catch below.
                    if (!DoWSLogin())
                        DOSQLLogin();
                }
                else
                {
                    DOSQLLogin();
                }
            }
            catch (Exception ex)
            {
                // The main window, when one exists, is passed as owner of the error display; the
                // current user's name is passed only when a user has been set.
                ManagerLibrary.ShowException(EDLibrary.MainDockManager == null ? null : 
                    EDLibrary.MainDockManager.FindForm(), ex, true, BOLibrary.CurrentDepartment,
                        EDLibrary.CurrentUser == null ? String.Empty : EDLibrary.CurrentUser.Name);
            }
        }

        private static void DOSQLLogin()
        {
            bool isDBValid = true;

            //Connection already established during login
            //Check if database exists
            string login = string.Empty;
            string pass = string.Empty;          

            // The splash is closed before any dialog below can appear.
            EDLibrary.SplashScreen.Close();
            try
            {
                // The first "|"-separated entry of the setting is "name:encrypted-connection-string".
                // A value with no colon gives a single element, and the connection editor is then offered.
                string[] constr = Properties.Settings.Default.DBConnection.Split('|')[0].Split(':');
                // GetUpperBound(0) is 0 when the split gave one element, i.e. the entry had no
                // colon and so no encrypted connection string.
                if (constr.GetUpperBound(0)==0)
                {
                    try
                    {
                        ConnectionStringEditor conform = new ConnectionStringEditor
                            (new ConnectionStringSettings(null,null,"System.Data.SqlClient"));
                        if (conform.ShowDialog() == DialogResult.Cancel) 
                            return;
                        // The setting is split again after the editor closes with anything but
                        // Cancel.
                        constr= Properties.Settings.Default.DBConnection.Split('|')[0].Split(':');
                    }
                    catch (Exception exc)
                    {
                        MessageBox.Show(exc.ToString());
                        return;
                    }
                }
                // If the entry still has no colon, constr[1] throws; that and any other failure in
                // this block are swallowed by the empty catch, and the login dialog is still
                // shown.
                DBAccess.ConnectionString = new Encryptor().Decrypt(constr[1]);
                int count = DBAccess.GetCount("Users", string.Empty);
                // When the Users table holds exactly one row, the quick-setup dialog runs first
                // and its user name and password pre-fill the login; cancelling it ends this
                // method, so no main window opens and the program exits.
                if (count == 1)
                {
                    QuickSetup QS = new QuickSetup();

                    if (QS.ShowDialog() != DialogResult.OK)
                        return;
                    //create->addaccess->login                        
                    login = QS.UserName;
                    pass = QS.Password;
                }
            }
            catch
            {
            }
            //For default:
            Login login2 = new Login("default");
            // Credentials are preset only when quick setup supplied both a user name and a
            // password.
            if (!string.IsNullOrEmpty(login) & !string.IsNullOrEmpty(pass))
            {
                login2.SetLogon(login, pass);
                login2.DialogResult = DialogResult.OK;
            }

            if (login2.ShowDialog() == DialogResult.OK)
            {
                // Validation runs only for a direct database connection; with a web-service
                // address set, isDBValid keeps its initial true and login continues.
                if (string.IsNullOrEmpty(DBAccess.WebServiceAddrress))
                {
                    if (EDLibrary.SplashScreen == null || EDLibrary.SplashScreen.IsDisposed)
                    {
                        EDLibrary.SplashScreen = new SplashScreen(TelreTiaApplications.WeighingSystem);
                        EDLibrary.SplashScreen.Splash = Properties.Resources.TelreTia_BackGround;
                    }

                    EDLibrary.SplashScreen.ShowMessage("Database validation started...");

                    // ValidateDB may overwrite DBAccess.ConnectionString while picking a
                    // connection, so the value is saved here and restored after validation.
                    string oldConnectionString = DBAccess.ConnectionString;

                    DateTime startDate = DateTime.Now;
                    isDBValid = ValidateDB(Engine.EngineInformation.ConnectionName);

                    // Elapsed time decides the message: for example 2.345 seconds shows as "2.3",
                    // 1234.5 as "1,234.5"; a run of one second or less shows the plain success
                    // text.
                    double diffSeconds = DateTime.Now.Subtract(startDate).TotalSeconds;

                    if (diffSeconds > 1)
                        EDLibrary.SplashScreen.ShowMessage("Database validation completed in " + diffSeconds.ToString("###,##0.0") + " seconds");
                    else
                        EDLibrary.SplashScreen.ShowMessage("Database validation succeeded");

                    EDLibrary.SplashScreen.ShowReplication(Engine.IsReplicationSubscriber);

                    // Keeps the validation message on screen for 1.5 seconds before the user
                    // details replace it.
                    System.Threading.Thread.Sleep(1500);

                    DBAccess.ConnectionString = oldConnectionString;
                }

                // A failed validation ends this method without a main window, so the application
                // closes.
                if (isDBValid)
                {
                    // The user is read again by the ID the login dialog returned, and the same
                    // object is shared by both libraries.
                    EDLibrary.CurrentUser = new User();
                    EDLibrary.CurrentUser.Read(login2.User.ID);
                    BOLibrary.CurrentUser = EDLibrary.CurrentUser;

                    // The splash may have been closed earlier and not re-created when validation
                    // was skipped, so it is rebuilt before showing the user.
                    if (EDLibrary.SplashScreen == null || EDLibrary.SplashScreen.IsDisposed)
                    {
                        EDLibrary.SplashScreen = new SplashScreen(TelreTiaApplications.WeighingSystem);
                        EDLibrary.SplashScreen.Splash = Properties.Resources.TelreTia_BackGround;
                    }

                    EDLibrary.SplashScreen.ShowUser(EDLibrary.CurrentUser.Name);
                    // A licence failure is only shown as a warning; startup carries on.
                    InitializeLicense();

                    SetLibrary.InitializeCultureInfo();

                    // Blocks until the main window closes; only then does DOSQLLogin and Run
                    // return.
                    Application.Run(new MainForm());
                }
            }
        }
        /// <summary>
        /// After login: reads the database licence and registers a new licensed database. A refusal is shown
        /// as the other licence messages are; the checks at Add and Finish stay in force.
        /// </summary>
        private static void InitializeLicense()
        {
            // Any exception from the licence manager becomes a warning box with its message, and
            // the caller continues to open the main window.
            try { ManagerLibrary.LicenseManagerEx.Initialize(); }
            catch (Exception ex)
            {
                // The splash is closed before any dialog; the main window shows it again.
                EDLibrary.SplashScreen.Close();
                MessageBox.Show(ex.Message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        // Set when the web-service login failed: the direct database login that follows validates its own connection.
        private static bool m_WSLoginFailed;
        /// <summary>
        /// Returns true whenever the web-service path ran without throwing before the main window,
        /// including when the user cancels the login or validation fails and no window opens.
        /// </summary>
        private static bool DoWSLogin()
        {
            //First is the MakeConnection, then Login off MainForm
            bool isDBValid = true;
            // Set just before Application.Run so the catch can tell a main-window failure from a
            // login failure.
            bool mainFormStarted = false;
            try
            {
                using (Connectivity.Connectivity cw = new Connectivity.Connectivity())
                {
                    cw.Url = Properties.Settings.Default.WSConnectivity;
                    SerializableConnectionString[] connections;

                    connections = cw.GetConnectionStrings();
                    EDLibrary.SplashScreen.Done();
                    // With at least one connection offered by the service no validation is done
                    // here; with none the user is told, the connection manager is shown and the
                    // database is then validated.
                    if (connections.Length > 0)
                        isDBValid = true;
                    else
                    {
                        MessageBox.Show(Weighing_System.Properties.Resources.msg_no_connection_available);

                        isDBValid = ManageConnections();

                        if (EDLibrary.SplashScreen == null || EDLibrary.SplashScreen.IsDisposed) 
                            EDLibrary.SplashScreen = new SplashScreen(TelreTiaApplications.WeighingSystem);
                        
                        EDLibrary.SplashScreen.ShowMessage("Database validation started...");

                        DateTime startDate = DateTime.Now;
                        // The empty connection name makes ValidateDB use every connection the
                        // service returns.
                        isDBValid = ValidateDB();

                        double diffSeconds = DateTime.Now.Subtract(startDate).TotalSeconds;

                        if (diffSeconds > 1)
                            EDLibrary.SplashScreen.ShowMessage("Database validation completed in " + diffSeconds.ToString("###,##0.0") + " seconds");
                        else
                            EDLibrary.SplashScreen.ShowMessage("Database validation succeeded");

                        EDLibrary.SplashScreen.ShowReplication(Engine.IsReplicationSubscriber);

                        System.Threading.Thread.Sleep(1000);
                    }
                    // The service base address is the connectivity URL lowercased with
                    // "/connectivity.asmx" removed, e.g. "Server/WS/Connectivity.asmx" becomes
                    // "server/ws".
                    Engine.EngineInformation.WebServiceAddress = cw.Url.ToLower().Replace("/connectivity.asmx", string.Empty);
                    // The first connection the service lists becomes the connection name; when it
                    // lists none, the name keeps its previous value.
                    if (connections.Length > 0)
                        Engine.EngineInformation.ConnectionName = connections[0].Name;                 
                    if (isDBValid)
                    {
                        if (isDBValid)
                        {
                            if (EDLibrary.SplashScreen == null || EDLibrary.SplashScreen.IsDisposed) 
                                EDLibrary.SplashScreen = new SplashScreen(TelreTiaApplications.WeighingSystem);            
                            EDLibrary.SplashScreen.ShowMessage("TelreTia is initializing...");

                            Login login = new Login("default");

                            EDLibrary.SplashScreen.ShowMessage("TelreTia initialization completed");

                            // Leaves the completion message visible for two seconds before the
                            // splash closes and the login dialog appears.
                            System.Threading.Thread.Sleep(2000);

                            EDLibrary.SplashScreen.Close();

                            // A cancelled login falls out of all branches and returns true, so Run
                            // does not try the direct database login.
                            if (login.ShowDialog() == DialogResult.OK)
                            {
                                // Same validation step as the direct path: only without a
                                // web-service address, with the connection string restored
                                // afterwards.
                                if (string.IsNullOrEmpty(DBAccess.WebServiceAddrress))
                                {
                                    if (EDLibrary.SplashScreen == null || EDLibrary.SplashScreen.IsDisposed) 
                                        EDLibrary.SplashScreen = new SplashScreen(TelreTiaApplications.WeighingSystem);
                                    EDLibrary.SplashScreen.ShowMessage("Database validation started...");

                                    string oldConnectionString = DBAccess.ConnectionString;

                                    DateTime startDate = DateTime.Now;
                                    isDBValid = ValidateDB(Engine.EngineInformation.ConnectionName);

                                    double diffSeconds = DateTime.Now.Subtract(startDate).TotalSeconds;

                                    if (diffSeconds > 1)
                                        EDLibrary.SplashScreen.ShowMessage("Database validation completed in " + diffSeconds.ToString("###,##0.0") + " seconds");
                                    else
                                        EDLibrary.SplashScreen.ShowMessage("Database validation succeeded");

                                    EDLibrary.SplashScreen.ShowReplication(Engine.IsReplicationSubscriber);

                                    System.Threading.Thread.Sleep(1000);

                                    DBAccess.ConnectionString = oldConnectionString;
                                }

                                if (isDBValid)
                                {
                                    // Here the user object from the login dialog is used as it is,
                                    // without reading it again by ID.
                                    BOLibrary.CurrentUser = EDLibrary.CurrentUser = login.User;

                                    if (EDLibrary.SplashScreen == null || EDLibrary.SplashScreen.IsDisposed) 
                                        EDLibrary.SplashScreen = new SplashScreen(TelreTiaApplications.WeighingSystem);
                                    EDLibrary.SplashScreen.ShowUser(EDLibrary.CurrentUser.Name);
                                    InitializeLicense();

                                    SetLibrary.InitializeCultureInfo();

                                    mainFormStarted = true;
                                    Application.Run(new MainForm());
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // A failure of the main window goes on to Run, which shows it, as in the direct
                // database login; only a failed web-service login falls back to that login.
                if (mainFormStarted)
                    throw;
                m_WSLoginFailed = true;
                return false;
            }
            return true;
        }        
        /// <summary>
        /// Returns true at once when a web-service address is set, and also when no schema file
        /// exists; otherwise it returns false unless a DatabaseManager is built and its Validate
        /// succeeds.
        /// </summary>
        private static bool ValidateDB(string connectionName)
        {
            if (!string.IsNullOrEmpty(DBAccess.WebServiceAddrress))
                return true;

            bool isDBValid = false;
            try
            {
                if (AppLibrary.DatabaseStructureFile != null)
                {
                    DatabaseManager dbm = null;
                    
                    // Connections come from the web service only while web-service use is on and
                    // that login has not failed; otherwise they come from the local setting.
                    if (Properties.Settings.Default.UseWS && !m_WSLoginFailed)
                    {
                        SerializableConnectionString[] database = new SerializableConnectionString[] { }; 
                        using (Connectivity.Connectivity cw = new Connectivity.Connectivity())
                        {
                            cw.Url = Properties.Settings.Default.WSConnectivity;
                            database = cw.GetConnectionStrings();

                            if (database.Length > 0)
                            {
                               // An empty name hands all service connections to the manager;
                               // otherwise only entries with exactly that name are decrypted and
                               // added, and with no match the manager gets an empty collection.
                               if (string.IsNullOrEmpty(connectionName))
                                    dbm = new DatabaseManager(AppLibrary.ConvertToConnectionStringSettingsCollection(database));
                                else
                                {
                                    ConnectionStringSettingsCollection connectionStrings = new ConnectionStringSettingsCollection();
                                    Encryptor enc = new Encryptor();
                                    for (int i = 0; i < database.Length; i++)
                                        if (database[i].Name == connectionName)
                                            connectionStrings.Add(new ConnectionStringSettings(database[i].Name, enc.Decrypt(database[i].ConnectionString), database[i].ProviderName));
                                    
                                    dbm = new DatabaseManager(connectionStrings);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (!String.IsNullOrEmpty(Properties.Settings.Default.DBConnection))
                        {
                            string[] connections = Properties.Settings.Default.DBConnection.Split('|');
                            foreach (string s in connections)
                            {
                                // Matching is by prefix and every match rebuilds the manager, so
                                // the last match wins: for "main:X|backup:Y", name "main" selects
                                // only the first entry, while an empty name matches both and
                                // validates "backup".
                                if (s.StartsWith(connectionName))
                                {
                                    string[] connection = s.Split(':');
                                    // Side effect: the shared connection string is switched to the
                                    // chosen entry, which is why callers save and restore it
                                    // around this call.
                                    DBAccess.ConnectionString = new Encryptor().Decrypt(connection[1]);
                                    ConnectionStringSettingsCollection connectionStrings = new ConnectionStringSettingsCollection();
                                    // The encrypted text serves as the entry name, and the
                                    // provider is always SQL Server here.
                                    connectionStrings.Add(new ConnectionStringSettings(connection[1], new Encryptor().Decrypt(connection[1]), "System.Data.SqlClient"));
                                    dbm = new DatabaseManager(connectionStrings);
                                }
                            }
                        }
                    }

                    if (dbm != null)
                    {
                        // Handlers are attached only for this Validate call; ExecutionFailed and
                        // ValidationFailed share one handler that shows a message box.
                        dbm.ExecutionFailed += new DatabaseManagerEventHandler(dbm_ExecutionFailed);
                        dbm.ValidationFailed += new DatabaseManagerEventHandler(dbm_ExecutionFailed);
                        dbm.Validated += new DatabaseManagerEventHandler(dbm_Validated);
                        isDBValid = dbm.Validate();
                        // Removing with new delegate instances works because delegates with the
                        // same target and method compare equal.
                        dbm.ExecutionFailed -= new DatabaseManagerEventHandler(dbm_ExecutionFailed);
                        dbm.ValidationFailed -= new DatabaseManagerEventHandler(dbm_ExecutionFailed);
                        dbm.Validated -= new DatabaseManagerEventHandler(dbm_Validated);
                    }                 
                }
                else
                    isDBValid = true;
            }
            catch (Exception ex)
            {
                // Errors are shown with the user's name and department once a user exists; before
                // login they go to the main window, if any, with no user.
                if (EDLibrary.CurrentUser != null)
                    ManagerLibrary.ShowException(ex, BOLibrary.CurrentDepartment, EDLibrary.CurrentUser.Name);
                else
                    ManagerLibrary.ShowException(EDLibrary.MainDockManager == null ? null : 
                    EDLibrary.MainDockManager.FindForm(), ex, true, null, String.Empty);
            }

            // An exception leaves the result false, which stops the login path that called this
            // method.
            return isDBValid;
        }
        private static bool ValidateDB()
        {
            // Empty name: all service connections, or every local entry, as described in the
            // overload above.
            return ValidateDB(String.Empty);
        }

        private static void dbm_ExecutionFailed(object sender, DatabaseManagerEventArgs e)
        {
            // Prefers the exception's message; the event's own message is used when no exception
            // is attached.
            MessageBox.Show(e.Exception == null ? e.Message : e.Exception.Message);
        }

        private static void dbm_Validated(object sender, DatabaseManagerEventArgs e)
        {
            // A wrong-version result only shows a warning and pauses ten seconds so it can be
            // read; it does not change what Validate returns.
            if (e.Action == ActionType.WrongVersion)
            {
                EDLibrary.SplashScreen.ShowMessage("Warning! This application needs to be updated!");
                System.Threading.Thread.Sleep(10000);
            }
        }

        private static bool IsAlreadyRunning()
        {
            string strLoc = Assembly.GetExecutingAssembly().Location;
            FileSystemInfo fileInfo = new FileInfo(strLoc);
            string sProcessName = fileInfo.Name;
            bool createdNew;
            // The name is session-local and built from the executable's file name, e.g. "Local\"
            // followed by that name, so renamed copies do not block each other.
            mutex = new Mutex(true, @"Local\" + sProcessName, out createdNew);
            // The creating process releases ownership at once but keeps the handle, so the name
            // stays taken while other threads are never blocked by it.
            if (createdNew)
                mutex.ReleaseMutex();
            return !createdNew;
        }
        internal static bool ManageConnections()
        {
            bool isDBValid = false;
            ManageConnections cl = new ManageConnections(Properties.Settings.Default.WSConnectivity);
            cl.DatabaseStructureFile = AppLibrary.DatabaseStructureFile;
            // The splash is hidden and pending window messages are processed so it disappears
            // before the connection manager shows.
            EDLibrary.SplashScreen.Visible = false;

            Application.DoEvents();
            if (EDLibrary.MainDockManager != null)
            {
                // Centres the form's current size on the primary screen's working area, e.g.
                // working area 1920x1040 and form 800x500 gives (560, 270); the size is then set
                // to 700x400.
                Point p = new Point((Screen.PrimaryScreen.WorkingArea.Width - cl.Width) / 2,
                    (Screen.PrimaryScreen.WorkingArea.Height - cl.Height) / 2);
                cl.BoundsEx = new Rectangle(p, new Size(700, 400));
                // Shown non-modally inside the main window; in this case the method always returns
                // false.
                cl.Show(EDLibrary.MainDockManager);
            }
            else
                isDBValid = (cl.ShowDialog() == DialogResult.OK) ? true : false;
            return isDBValid;
        }
    }
}
