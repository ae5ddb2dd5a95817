/*
 * Checks how module permissions stored for a profile reach its users. One test goes through the
 * business objects and EDLibrary after a login; the other goes through the profile editor's
 * permissions grid. NewDatabase builds only the tables and views involved and gives the modules
 * the numeric IDs of their Editors values, so ModuleOf can read each one by casting the enum. The
 * current user, department and company are static, so Dispose clears them for later tests in the
 * collection.
 */
using System.Data.SqlClient;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.Editors;
using TelreTia.Common.UIControls;
using Xunit;

namespace Tests.Settings
{
    using Editors = TelreTia.Common.Editors.Editors;

    /// <summary>Profiles and the module rights they give their users.</summary>
    [Collection("SqlServer")]
    public class RightsTests : System.IDisposable
    {
        /// <summary>
        /// Audit columns added to every table; RecordDeleted defaults to 0.
        /// </summary>
        const string Record = "RecordCreated datetime NULL DEFAULT (getdate()), RecordEdited datetime NULL, RecordDeleted bit NOT NULL DEFAULT ((0))";

        readonly SqlServerFixture server;
        public RightsTests(SqlServerFixture server) { this.server = server; }

        public void Dispose()
        {
            EDLibrary.CurrentUser = null;
            BOLibrary.CurrentDepartment = null;
            BOLibrary.CurrentCompany = null;
        }

        // The tables and views of profiles and rights, with the modules Clients, Products and Vehicles.
        void NewDatabase()
        {
            // A new database for each call; Engine.ConnectionString is static and is set before
            // anything is read.
            Engine.ConnectionString = server.NewDatabase("Rights");
            using (var c = new SqlConnection(Engine.ConnectionString))
            using (var cmd = new SqlCommand(
                "CREATE TABLE Companies (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, RefNo int NULL, Name nvarchar(255) NULL, " + Record + ");" +
                "CREATE TABLE Departments (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, RefNo int NULL, Name nvarchar(255) NULL, CompanyID int NULL, " + Record + ");" +
                "CREATE TABLE Users (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, Name nvarchar(255) NULL, Password nvarchar(255) NULL, ProfileID int NULL, " +
                "DefaultDepartmentID int NULL, " + Record + ");" +
                "CREATE TABLE Profiles (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, Name nvarchar(255) NULL, Remarks nvarchar(4000) NULL, " + Record + ");" +
                "CREATE TABLE Modules (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, Name nvarchar(255) NULL, Remarks nvarchar(4000) NULL, " + Record + ");" +
                "CREATE TABLE ProfilePermissions (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, ProfileID int NULL, DepartmentID int NULL, UserID int NULL, " +
                "ModuleID int NULL, Permission int NULL, " + Record + ")", c))
            {
                c.Open();
                cmd.ExecuteNonQuery();
                // Lists every module with a fixed Permission of 0.
                cmd.CommandText = "CREATE VIEW ModuleRestrictionsView AS SELECT m.*, CAST(0 AS int) AS Permission FROM Modules m";
                cmd.ExecuteNonQuery();
                // Each stored permission joined with its module's Name; the editor test reads the
                // saved rights back through this view.
                cmd.CommandText = "CREATE VIEW QuickProfilePermissions AS SELECT pp.*, m.Name FROM ProfilePermissions pp LEFT OUTER JOIN Modules m ON m.ID = pp.ModuleID";
                cmd.ExecuteNonQuery();
                // IDENTITY_INSERT lets the modules take the enum values as IDs, so the Clients row
                // gets ID (int)Editors.Clients. The company, department, profile and user are each
                // the first row of their table and so get ID 1. The user has profile 1 and no
                // default department.
                cmd.CommandText = "SET IDENTITY_INSERT Modules ON; INSERT Modules (ID, Name) VALUES (@clients, 'Clients'), (@products, 'Products'), (@vehicles, 'Vehicles'); SET IDENTITY_INSERT Modules OFF;" +
                    "INSERT INTO Companies (RefNo, Name) VALUES (1, 'Company'); INSERT INTO Departments (RefNo, Name, CompanyID) VALUES (1, 'Department', 1);" +
                    "INSERT INTO Profiles (Name) VALUES ('Weighers'); INSERT INTO Users (Name, ProfileID) VALUES ('weigher', 1)";
                cmd.Parameters.AddWithValue("@clients", (int)Editors.Clients);
                cmd.Parameters.AddWithValue("@products", (int)Editors.Products);
                cmd.Parameters.AddWithValue("@vehicles", (int)Editors.Vehicles);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Reads the Modules row whose ID is the editor's enum value; this works only because
        /// NewDatabase inserted the modules under those IDs.
        /// </summary>
        static Module ModuleOf(Editors editor)
        {
            var module = new Module();
            module.Read((int)editor);
            return module;
        }

        // A profile that denies Products and Vehicles and allows Clients: a user given that profile
        // for the department (and no default department) logs in to it, has no right to the denied
        // modules (their menus are disabled) and full right to Clients.
        [Fact]
        public void ProfileDenyingModules_TakesTheirRightsFromItsUsers()
        {
            NewDatabase();
            var profile = new Profile();
            profile.Read(1);
            // Two modules denied and one allowed, all written for profile 1.
            new ProfilePermission(ModuleOf(Editors.Products), profile, null, null, Permissions.None).Write();
            new ProfilePermission(ModuleOf(Editors.Vehicles), profile, null, null, Permissions.None).Write();
            new ProfilePermission(ModuleOf(Editors.Clients), profile, null, null, Permissions.Full).Write();
            var user = new User();
            user.Read(1);
            var department = new Department();
            department.Read(1);

            // Works out the profile's permissions for this user and department and writes them,
            // before the user becomes current and LoadSettings runs.
            profile.GetFormatedPermissions(user, department).WriteCollection();
            EDLibrary.CurrentUser = user;
            // With no default department stored, the login still ends in the only department, as
            // the next assertion checks.
            AppLibrary.LoadSettings();

            Assert.Equal("Department", BOLibrary.CurrentDepartment.Name);

            // Read back per module through EDLibrary, matching what was written for the profile.
            Assert.Equal(Permissions.None, EDLibrary.GetPermission(Editors.Products));
            Assert.Equal(Permissions.None, EDLibrary.GetPermission(Editors.Vehicles));
            Assert.Equal(Permissions.Full, EDLibrary.GetPermission(Editors.Clients));
        }

        // The profile editor opens on a new profile with one row per module, each under its right's
        // name, and saves the right chosen in a row's list for the profile.
        [Fact]
        public void ProfileEditor_SavesTheRightChosenForAModule()
        {
            NewDatabase();
            var profile = new Profile();
            // A new profile with no ID until SaveObject writes it.
            profile.Name = "Scale house";
            using (var form = new Form())
            using (var editor = new ProfileEditorControl(profile))
            {
                form.Controls.Add(editor);
                form.Show();
                // Fills the grid with one row per module, three here.
                editor.ObjectToControl();
                var grid = (DataGridView)editor.Controls.Find("dgvPermissions", true)[0];
                Assert.Equal(3, grid.Rows.Count);
                // A new profile shows "None" in its first row.
                Assert.Equal("None", grid.Rows[0].Cells["Permission"].FormattedValue);

                // Rows are found by the module ID in the ID column, not by position.
                foreach (DataGridViewRow row in grid.Rows)
                    if (System.Convert.ToInt32(row.Cells["ID"].Value) == (int)Editors.Clients)
                        grid.CurrentCell = row.Cells["Permission"];
                // BeginEdit(true) creates the combo box editing control, whose index matches the
                // enum value, so Full is chosen by casting it.
                grid.BeginEdit(true);
                ((ComboBox)grid.EditingControl).SelectedIndex = (int)Permissions.Full;
                // EndEdit commits the choice to the cell before the save.
                grid.EndEdit();
                Assert.True(editor.SaveObject());
            }

            // Read through the view and filtered on the ID the save gave the new profile.
            var rights = new GenericCollection("QuickProfilePermissions");
            rights.Criteria = "ProfileID = " + profile.ID;
            rights.ReadCollection();
            // Exactly one row: only the changed Clients row was stored, with full rights, and the
            // rows left at None produced none.
            var right = (ProfilePermission)Assert.Single(rights);
            Assert.Equal((int)Editors.Clients, right.Module.ID);
            Assert.Equal(Permissions.Full, right.Permission);
        }
    }
}
