using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.Editors;
using TelreTia.Common.RemoteOrders;
using TelreTia.Common.UIControls;
using Xunit;

namespace Tests.Program
{
    /// <summary>The main program's start-up: the main window's first step takes the user's department and its settings.</summary>
    [Collection("SqlServer")]
    public class StartSettingsTests : System.IDisposable
    {
        const string Record = "RecordCreated datetime NULL DEFAULT (getdate()), RecordEdited datetime NULL, RecordDeleted bit NOT NULL DEFAULT ((0))";

        readonly SqlServerFixture server;
        public StartSettingsTests(SqlServerFixture server) { this.server = server; }

        // The start sets the program-wide user, company and department; later tests begin without them.
        public void Dispose()
        {
            EDLibrary.CurrentUser = null;
            EDLibrary.CurrentRemoteOrder = null;
            EDLibrary.CanChangeDepartment = EDLibrary.UseInventory = false;
            EDLibrary.StaticExportFormat = EDLibrary.StaticExportFile = BOLibrary.MediaPath = string.Empty;
            BOLibrary.CurrentDepartment = null;
            BOLibrary.CurrentCompany = null;
            BOLibrary.AppSettings = null;
        }

        // The user logged in at the start is the one the business objects write, so the start's
        // count of the chosen cash drawer (120.00 against 0) logs the balance change under that user.
        [Fact]
        public void Login_TheStartsCashDrawerCountIsLoggedUnderTheLoggedInUser()
        {
            // The whole start runs in its own domain: the main window's timers and threads end with it.
            string connectionString = Tests.Database.SchemaTests.ShippedDatabase(server);
            var domain = System.AppDomain.CreateDomain("Start", null, System.AppDomain.CurrentDomain.SetupInformation);
            try
            {
                var start = (StartRun)domain.CreateInstanceAndUnwrap(typeof(StartRun).Assembly.FullName, typeof(StartRun).FullName);
                Assert.Equal(1, start.CountCashDrawerAtLogin(connectionString));
            }
            finally { System.AppDomain.Unload(domain); }
        }

        // A connection setting that holds a second "|"-separated entry starts on its first entry's database.
        [Fact]
        public void Login_WithASecondConnectionInTheSetting_StartsOnTheFirst()
        {
            string connectionString = Tests.Database.SchemaTests.ShippedDatabase(server);
            var domain = System.AppDomain.CreateDomain("Start", null, System.AppDomain.CurrentDomain.SetupInformation);
            try
            {
                var start = (StartRun)domain.CreateInstanceAndUnwrap(typeof(StartRun).Assembly.FullName, typeof(StartRun).FullName);
                Assert.Equal(1, start.CountCashDrawerAtLogin(connectionString, "|branch:" + new TelreTia.Common.Cryptography.Encryptor().Encrypt(server.ConnectionString("Branch"))));
            }
            finally { System.AppDomain.Unload(domain); }
        }

        /// <summary>The program's login and start, run in the domain of the tests above.</summary>
        public class StartRun : System.MarshalByRefObject
        {
            public int CountCashDrawerAtLogin(string connectionString, string moreConnections = "")
            {
                Engine.ConnectionString = connectionString;
                var setup = new SqlCommand("INSERT INTO Users (Name, RecordDeleted) VALUES ('former', 1);" +
                    "INSERT INTO CashDrawer (RefNo, Name, Balance) VALUES (1, 'Front', 0);" +
                    "INSERT INTO AppSettings (Name, Value, MachineID) VALUES ('CashDrawer', '1', @machine)");
                setup.Parameters.AddWithValue("@machine", ManagerLibrary.ComputerNameInRealEnvironment);
                Engine.ExecuteCommand(setup);
                System.Type program = typeof(Weighing_System.MainForm).Assembly.GetType("Weighing_System.Program");
                var settings = (System.Configuration.ApplicationSettingsBase)program.Assembly.GetType("Weighing_System.Properties.Settings").GetProperty("Default").GetValue(null, null);
                settings["UseWS"] = false;
                settings["DBConnection"] = "default:" + new TelreTia.Common.Cryptography.Encryptor().Encrypt(Engine.ConnectionString) + moreConnections;
                EDLibrary.CurrentApplication = TelreTiaApplications.WeighingSystem;
                BOLibrary.CurrentApplication = TelreTiaApps.WeighingSystem;
                EDLibrary.SplashScreen = new SplashScreen(TelreTiaApplications.WeighingSystem);
                AppLibrary.DatabaseStructureFile = null;

                // Logs in as Administrator, counts 120.00 in the drawer, and closes every other window the start opens (a minute at most).
                int ticks = 0;
                using (var answer = new Timer { Interval = 500 })
                {
                    answer.Tick += (s, e) =>
                    {
                        Form top = Application.OpenForms.Cast<Form>().LastOrDefault();
                        if (++ticks > 120) Application.ExitThread();
                        else if (top is Login) { ((Login)top).SetLogon("Administrator", ""); top.AcceptButton.PerformClick(); }
                        else if (top is CashDrawerConfirmation)
                        {
                            // Mono does not route an exception of a timer's tick to ThreadException: a failed OK cancels the count.
                            top.Controls.OfType<TextBox>().First().Text = "120.00";
                            try { top.AcceptButton.PerformClick(); } catch (System.Exception) { top.DialogResult = DialogResult.Cancel; }
                        }
                        else if (top != null) top.Close();
                    };
                    // As Program.Run, an exception in a window's event goes to a handler instead of ending the process.
                    System.Threading.ThreadExceptionEventHandler failed = (s, e) => { };
                    Application.ThreadException += failed;
                    // As in a new process, the start takes its connection from the setting alone.
                    Engine.ConnectionString = string.Empty;
                    answer.Start();
                    try { program.GetMethod("DOSQLLogin", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).Invoke(null, null); }
                    finally { Application.ThreadException -= failed; }
                }

                return System.Convert.ToInt32(Engine.ExtecuteSQLReturnResult("SELECT UserID FROM CashDrawerDetails WHERE Remarks = 'BALANCE CHANGE' AND Balance = 120"));
            }
        }

        // The user works in the default department and its company; the department's own settings (display
        // unit, ticket requirements) and its company's replace the defaults, unset ones keep theirs (inventory on), and another
        // department's settings do not apply. The cash drawer is the one chosen for this computer. The department's
        // export type picks the ERP integration as the terminal picks it, and its transaction export format is taken.
        [Fact]
        public void LoadAndApplySettings_TakeTheUsersDepartmentAndItsSettings()
        {
            string cs = server.NewDatabase("WS");
            using (var c = new SqlConnection(cs))
            using (var cmd = new SqlCommand(
                "CREATE TABLE Companies (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, RefNo int NULL, Name nvarchar(255) NULL, " + Record + ");" +
                "CREATE TABLE Departments (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, RefNo int NULL, Name nvarchar(255) NULL, CompanyID int NULL, " + Record + ");" +
                "CREATE TABLE Users (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, Name nvarchar(255) NULL, Password nvarchar(255) NULL, ProfileID int NULL, " +
                "DefaultDepartmentID int NULL, " + Record + ");" +
                "CREATE TABLE Units (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, Name nvarchar(255) NULL, Symbol nvarchar(50) NULL, Factor decimal(18, 6) NULL, " +
                "BaseFactor decimal(18, 6) NULL, BaseIndex int NULL, Remarks nvarchar(255) NULL, Category int NULL, " + Record + ");" +
                "CREATE TABLE AppSettings (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, Name nvarchar(255) NULL, Value nvarchar(max) NULL, " +
                "ValueEx nvarchar(max) NULL, Type nvarchar(50) NULL, CompanyID int NULL, DepartmentID int NULL, UserID int NULL, MachineID nvarchar(255) NULL, " +
                "Remarks nvarchar(255) NULL, " + Record + ");" +
                "CREATE TABLE Orders (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, DepartmentID int NULL, " + Record + ");" +
                "CREATE TABLE CashDrawer (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, RefNo int NULL, Name nvarchar(255) NULL, Remarks nvarchar(255) NULL, " +
                "Balance decimal(18, 2) NULL, WarningLevel decimal(18, 2) NULL, " + Record + ");" +
                "INSERT INTO CashDrawer (RefNo, Name) VALUES (1, 'Front'), (2, 'Scale house');" +
                "INSERT INTO AppSettings (Name, Value, MachineID) VALUES ('CashDrawer', '2', @machine);" +
                "INSERT INTO Companies (RefNo, Name) VALUES (1, 'North'), (2, 'South');" +
                "INSERT INTO Departments (RefNo, Name, CompanyID) VALUES (1, 'Quarry', 1), (2, 'Landfill', 2);" +
                "INSERT INTO Users (Name, DefaultDepartmentID) VALUES ('admin', 2);" +
                "INSERT INTO Units (Name, Symbol, Factor, BaseFactor) VALUES ('Ton', 't', 1, 1000), ('Kilogram', 'kg', 1, 1);" +
                "INSERT INTO AppSettings (Name, Value, CompanyID) VALUES ('CanChangeDepartment', '1', 2);" +
                "INSERT INTO AppSettings (Name, Value, DepartmentID) VALUES ('AppUnit', '2', 2), ('VehicleRequired', '0', 2), ('SignatureRequired', '1', 1), " +
                "('ExportType', '5', 2), ('StaticExportFormat', 'Export/Formats/Transaction/Orders.xml', 2), ('StaticExportFile', 'erp.txt', 2)", c))
            {
                c.Open();
                cmd.Parameters.AddWithValue("@machine", ManagerLibrary.ComputerNameInRealEnvironment);
                cmd.ExecuteNonQuery();
            }
            Engine.ConnectionString = cs;
            BOLibrary.AppSettings = null;
            var user = new User();
            user.Read(1);
            EDLibrary.CurrentUser = user;

            AppLibrary.LoadSettings();
            AppLibrary.SetApplicationSettings();

            Assert.Equal("Landfill", BOLibrary.CurrentDepartment.Name);
            Assert.Equal("South", BOLibrary.CurrentCompany.Name);
            Assert.Equal("t", BOLibrary.DatabaseMU.Symbol);
            Assert.Equal("kg", BOLibrary.CurrentMU.Symbol);
            Assert.False(BOLibrary.VehicleRequired);
            Assert.False(BOLibrary.SignatureRequired);
            Assert.True(BOLibrary.CustomerRequired);
            Assert.True(EDLibrary.CanChangeDepartment);
            Assert.True(EDLibrary.UseInventory);
            Assert.Equal("Scale house", BOLibrary.CashDrawer.Name);
            Assert.IsType<RemoteOrderFileInFileOutG>(EDLibrary.CurrentRemoteOrder);
            Assert.Equal("Export/Formats/Transaction/Orders.xml", EDLibrary.StaticExportFormat);
            Assert.Equal("erp.txt", EDLibrary.StaticExportFile);
        }
    }
}
