using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Globalization;
using System.Resources;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.Localization;
using TelreTia.Common.Settings;
using Xunit;

namespace Tests.Settings
{
    /// <summary>030 settings pages: their texts in the property grid, and the language setting.</summary>
    [Collection("SqlServer")]
    public class SettingsTests
    {
        readonly SqlServerFixture server;

        public SettingsTests(SqlServerFixture server)
        {
            this.server = server;
        }

        const string Record = "RecordCreated datetime NULL DEFAULT (getdate()), RecordEdited datetime NULL, RecordDeleted bit NOT NULL DEFAULT ((0))";

        // A database with the tables the settings pages read: Units (each page holds a Unit) and AppSettings.
        void NewDatabase(string language = null)
        {
            string cs = server.NewDatabase("Set");
            using (var c = new SqlConnection(cs))
            using (var cmd = new SqlCommand(
                "CREATE TABLE Units (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, Name nvarchar(255) NULL, Symbol nvarchar(50) NULL, Factor decimal(18, 6) NULL, " +
                "BaseFactor decimal(18, 6) NULL, BaseIndex int NULL, Remarks nvarchar(255) NULL, Category int NULL, " + Record + ");" +
                "CREATE TABLE AppSettings (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, Name nvarchar(255) NULL, Value nvarchar(max) NULL, " +
                "ValueEx nvarchar(max) NULL, Type nvarchar(50) NULL, CompanyID int NULL, DepartmentID int NULL, UserID int NULL, MachineID nvarchar(255) NULL, " +
                "Remarks nvarchar(255) NULL, " + Record + ")", c))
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

        // Job 1 (start-up): the stored language number picks the program's culture.
        [Fact]
        public void InitializeCultureInfo_UsesTheCultureOfTheStoredLanguage()
        {
            NewDatabase("2");

            SetLibrary.InitializeCultureInfo();

            Assert.Equal("nb-NO", LocLibrary.CultureInfo.Name);
        }
    }
}
