using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Resources;
using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.Editors;
using TelreTia.Common.Localization;
using TelreTia.Common.Settings;
using TelreTia.Common.UIControls;
using Xunit;

namespace Tests.Settings
{
    /// <summary>The settings pages: their texts in the property grid, and the language setting.</summary>
    [Collection("SqlServer")]
    public class SettingsTests : IDisposable
    {
        readonly SqlServerFixture server;

        public SettingsTests(SqlServerFixture server)
        {
            this.server = server;
        }

        const string Record = "RecordCreated datetime NULL DEFAULT (getdate()), RecordEdited datetime NULL, RecordDeleted bit NOT NULL DEFAULT ((0))";

        // A database with the tables the settings pages read: Units (each page holds a Unit), AppSettings and
        // the companies, departments and users a setting belongs to (and clients, which the machine page holds).
        void NewDatabase(string language = null)
        {
            string cs = server.NewDatabase("Set");
            using (var c = new SqlConnection(cs))
            using (var cmd = new SqlCommand(
                "CREATE TABLE Units (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, Name nvarchar(255) NULL, Symbol nvarchar(50) NULL, Factor decimal(18, 6) NULL, " +
                "BaseFactor decimal(18, 6) NULL, BaseIndex int NULL, Remarks nvarchar(255) NULL, Category int NULL, " + Record + ");" +
                "CREATE TABLE AppSettings (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, Name nvarchar(255) NULL, Value nvarchar(max) NULL, " +
                "ValueEx nvarchar(max) NULL, Type nvarchar(50) NULL, CompanyID int NULL, DepartmentID int NULL, UserID int NULL, MachineID nvarchar(255) NULL, " +
                "Remarks nvarchar(255) NULL, " + Record + ");" +
                "CREATE TABLE Companies (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, RefNo int NULL, Name nvarchar(255) NULL, " + Record + ");" +
                "CREATE TABLE Orders (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, DepartmentID int NULL, " + Record + ");" +
                "CREATE TABLE Clients (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, RefNo int NULL, Name nvarchar(255) NULL, Status int NULL, " + Record + ");" +
                "CREATE TABLE Departments (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, RefNo int NULL, Name nvarchar(255) NULL, CompanyID int NULL, " + Record + ");" +
                "CREATE TABLE Users (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, Name nvarchar(255) NULL, Password nvarchar(255) NULL, ProfileID int NULL, " +
                "DefaultDepartmentID int NULL, " + Record + ")", c))
            {
                c.Open();
                cmd.ExecuteNonQuery();
                if (language != null)
                {
                    cmd.CommandText = "INSERT INTO AppSettings (Name, Value) VALUES ('Language', @value)";
                    cmd.Parameters.AddWithValue("@value", language);
                    cmd.ExecuteNonQuery();
                }
            }
            Engine.ConnectionString = cs;
        }

        void Execute(string sql)
        {
            using (var c = new SqlConnection(Engine.ConnectionString))
            using (var cmd = new SqlCommand(sql, c))
            {
                c.Open();
                cmd.Parameters.AddWithValue("@machine", ManagerLibrary.ComputerNameInRealEnvironment);
                cmd.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            BOLibrary.DatabaseMU = null;
            BOLibrary.CashDrawer = null;
            BOLibrary.CurrentDepartment = null;
        }

        // The application settings page takes its texts from the settings part's own resources.
        [Fact]
        public void ApplicationSettings_TakesItsTextsFromTheSettingsResources()
        {
            NewDatabase();
            var rm = new ResourceManager("TelreTia.Common.Settings.Properties.Resources", typeof(ApplicationSettings).Assembly);
            var settings = new ApplicationSettings(rm, new CultureInfo("en-US"));

            PropertyDescriptor units = TypeDescriptor.GetProperties(settings)["UnitsProperty"];
            Assert.Equal("Scale Unit", units.DisplayName);
            Assert.Equal("General", units.Category);
        }

        // At start-up the stored language number picks the program's culture.
        [Fact]
        public void InitializeCultureInfo_UsesTheCultureOfTheStoredLanguage()
        {
            NewDatabase("2");

            SetLibrary.InitializeCultureInfo();

            Assert.Equal("nb-NO", LocLibrary.CultureInfo.Name);
        }
    
        // Values changed on the application and machine pages (the database unit read on
        // the way) are saved to AppSettings, new pages show them, and the next start takes this
        // computer's chosen cash drawer.
        [Fact]
        public void SettingsPages_SaveTheirValues_AndTheNextStartTakesThem()
        {
            NewDatabase();
            Execute("INSERT INTO Units (Name, Symbol, Factor, BaseFactor) VALUES ('Ton', 't', 1, 1000);" +
                "CREATE TABLE CashDrawer (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, RefNo int NULL, Name nvarchar(255) NULL, Remarks nvarchar(255) NULL, " +
                "Balance decimal(18, 2) NULL, WarningLevel decimal(18, 2) NULL, " + Record + ");" +
                "INSERT INTO CashDrawer (Name) VALUES ('Front'), ('Scale house')");
            BOLibrary.DatabaseMU = new Unit();
            BOLibrary.DatabaseMU.Read(1);
            var rm = new ResourceManager("TelreTia.Common.Settings.Properties.Resources", typeof(ApplicationSettings).Assembly);
            var culture = new CultureInfo("en-US");
            string machineName = ManagerLibrary.ComputerNameInRealEnvironment;

            var application = new ApplicationSettings(rm, culture);
            application.MinWetNet = application.MinWetNet + 25;
            application.Save();
            var machine = new MachineSettings(rm, culture, machineName);
            machine.InvoiceCopies = machine.InvoiceCopies + 1;
            machine.CashDrawer = machine.CashDrawer + 2;
            machine.Save();

            Assert.Equal(275, new ApplicationSettings(rm, culture).MinWetNet);
            Assert.Equal(2, new MachineSettings(rm, culture, machineName).InvoiceCopies);
            BOLibrary.CurrentDepartment = new Department();
            AppLibrary.SetApplicationSettings();
            Assert.Equal("Scale house", BOLibrary.CashDrawer.Name);
        }

        // Every setting the program reads through SetLibrary has its place; an unlisted one would
        // stop the settings window's Save or a print path with "Unknown application setting!".
        [Fact]
        public void GetAppSetting_KnowsEverySettingTheProgramReads()
        {
            NewDatabase();
            AppSettingsItems[] read = {
                AppSettingsItems.DatabaseUnit, AppSettingsItems.DisplayPriceDecimals, AppSettingsItems.DisplayCurrencySymbol,
                AppSettingsItems.Language, AppSettingsItems.PrintReceipt, AppSettingsItems.WeighingReceiptPrint,
                AppSettingsItems.PrintAfterEndOrderCheckSitos, AppSettingsItems.TicketTemplate, AppSettingsItems.PrinterName,
                AppSettingsItems.WeighingPrinter, AppSettingsItems.REC_DefaultPrinter, AppSettingsItems.ReceiptPrinterNameDM,
                AppSettingsItems.SelectedTicketPrintoutFormat, AppSettingsItems.TicketTemplatePath, AppSettingsItems.TicketNormalTemplate,
                AppSettingsItems.DM_Printer, AppSettingsItems.ReceiptPrinterName, AppSettingsItems.DefaultPrinter,
                AppSettingsItems.TicketNormalPrinterName, AppSettingsItems.TicketPrinter2, AppSettingsItems.TicketPrinter2_ID,
                AppSettingsItems.SecondPrinterTicketTemplate, AppSettingsItems.SecondPrinterName, AppSettingsItems.DualReceiptPrint,
                AppSettingsItems.DMRecipt, AppSettingsItems.SendEmailTo };

            foreach (AppSettingsItems item in read)
                Assert.NotNull(SetLibrary.GetAppSetting(item));
            Assert.Equal("1", SetLibrary.GetAppSetting(AppSettingsItems.DatabaseUnit).Value);
        }

        // Without a stored value the web services' date format tells an afternoon time from the
        // morning's.
        [Fact]
        public void WSDateFormat_Default_KeepsAfternoonApartFromMorning()
        {
            NewDatabase();
            string format = SetLibrary.GetAppSetting(AppSettingsItems.WSDateFormat).Value;
            Assert.Equal("05/01/2026 14:30", new DateTime(2026, 1, 5, 14, 30, 0).ToString(format, CultureInfo.InvariantCulture));
        }

        // The department's transport weight limits are written in the writing computer's culture;
        // a computer with the other decimal separator reads the same numbers.
        [Fact]
        public void DepartmentWeightLimits_ReadTheSameNumber_WhicheverDecimalSeparatorWroteThem()
        {
            NewDatabase();
            Execute("INSERT INTO AppSettings (Name, Value, DepartmentID) VALUES ('MinTransportWeight', '12,5', 1), ('MaxWeightAllowed', '40.5', 1)");
            var department = new Department();
            department.ID = 1;
            var rm = new ResourceManager("TelreTia.Common.Settings.Properties.Resources", typeof(ApplicationSettings).Assembly);
            var settings = new DepartmentSettings(rm, new CultureInfo("en-US"), department);

            Assert.Equal(12.5m, settings.MinimumTransportWeight);
            Assert.Equal(40.5m, settings.MaximumWeightAllowed);
        }

        // Department options set by code before any read (the import folder, a bool option) are
        // stored, and the next page shows them.
        [Fact]
        public void DepartmentOptions_SetBeforeAnyRead_AreSaved()
        {
            NewDatabase();
            var department = new Department();
            department.ID = 1;
            var rm = new ResourceManager("TelreTia.Common.Settings.Properties.Resources", typeof(ApplicationSettings).Assembly);
            var settings = new DepartmentSettings(rm, new CultureInfo("en-US"), department);
            settings.ImportFolderName = "Import";
            settings.AllowZeroNetWeight = true;
            settings.Save();

            var reread = new DepartmentSettings(rm, new CultureInfo("en-US"), department);
            Assert.Equal("Import", reread.ImportFolderName);
            Assert.True(reread.AllowZeroNetWeight);
        }

        // The print paths' names for the receipt's template and printer are the ticket template and
        // printer the settings pages keep: this computer's value before the department's.
        [Fact]
        public void ReceiptTemplateAndPrinter_AreTheTicketSettings_MachineBeforeDepartment()
        {
            NewDatabase();
            Execute("INSERT INTO AppSettings (Name, Value, DepartmentID) VALUES ('TicketTemplate', 'Recipts\\Ticket.mrt', 1), ('PrinterName', 'Office', 1);" +
                "INSERT INTO AppSettings (Name, Value, MachineID) VALUES ('PrinterName', 'Scale house', @machine)");
            BOLibrary.CurrentDepartment = new Department();
            BOLibrary.CurrentDepartment.ID = 1;
            try
            {
                Assert.EndsWith("mrt", SetLibrary.GetAppSetting(AppSettingsItems.WeighingPrinter).Value);
                Assert.Equal("Scale house", SetLibrary.GetAppSetting(AppSettingsItems.DM_Printer).Value);
            }
            finally { BOLibrary.CurrentDepartment = null; }
        }
    }
}
