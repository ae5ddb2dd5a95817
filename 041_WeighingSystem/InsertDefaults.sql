-- Rows a new database needs for its first start. Run by DatabaseManager.ExecuteSqlStatements after the tables are
-- checked, on every validation; each block runs only while its table is still empty, so later runs add nothing.
-- Batches are separated by GO at the start of a line followed by CR LF; keep the CR LF line endings.
--
-- AppSettings row 1 is the database version: DatabaseManager writes the structure file's version into it after
-- this script, and the iW8 resync (CompanyEditorControl) sets row 1 back to force a new validation.
IF NOT EXISTS (SELECT * FROM AppSettings)
BEGIN
    SET IDENTITY_INSERT AppSettings ON
    INSERT AppSettings (ID, Name, Value) VALUES (1, N'AppDBVersion', N'1.1')
    SET IDENTITY_INSERT AppSettings OFF
END
GO
-- Units 1 (metric ton) and 2 (kilogram): AppDBUnit defaults to unit 1, and the terminal reads unit 1 for
-- TonMetric scales and unit 2 for KilogramMetric ones. BaseFactor is the unit in grams, as the unit editor writes
-- it (Factor times its base unit) and the scales window reads it (scale weights in grams over BaseFactor).
IF NOT EXISTS (SELECT * FROM Units)
BEGIN
    SET IDENTITY_INSERT Units ON
    INSERT Units (ID, Name, Symbol, Factor, BaseFactor, BaseIndex, Category) VALUES (1, N'Ton', N't', 1, 1000000, 0, 0)
    INSERT Units (ID, Name, Symbol, Factor, BaseFactor, BaseIndex, Category) VALUES (2, N'Kilogram', N'kg', 1, 1000, 1, 0)
    SET IDENTITY_INSERT Units OFF
END
GO
-- One company with one department.
IF NOT EXISTS (SELECT * FROM Companies)
BEGIN
    SET IDENTITY_INSERT Companies ON
    INSERT Companies (ID, RefNo, Name) VALUES (1, 1, N'Company')
    SET IDENTITY_INSERT Companies OFF
END
GO
IF NOT EXISTS (SELECT * FROM Departments)
BEGIN
    SET IDENTITY_INSERT Departments ON
    INSERT Departments (ID, RefNo, Name, CompanyID) VALUES (1, 1, N'Department', 1)
    SET IDENTITY_INSERT Departments OFF
END
GO
-- Profile 1 is the administrators' profile: the code checks Profile.ID == 1 and the name "Administrators".
IF NOT EXISTS (SELECT * FROM Profiles)
BEGIN
    SET IDENTITY_INSERT Profiles ON
    INSERT Profiles (ID, Name) VALUES (1, N'Administrators')
    SET IDENTITY_INSERT Profiles OFF
END
GO
-- Exactly one user: Program starts QuickSetup when Users holds one row, and QuickSetup adds the first real
-- user. No password is set here. SaveUI is the setting User.Write adds for every new user.
IF NOT EXISTS (SELECT * FROM Users)
BEGIN
    SET IDENTITY_INSERT Users ON
    INSERT Users (ID, Name, ProfileID, DefaultDepartmentID) VALUES (1, N'Administrator', 1, 1)
    SET IDENTITY_INSERT Users OFF
    INSERT AppSettings (Name, Value, UserID) VALUES (N'SaveUI', N'0', 1)
END
GO
-- The user's access to the department (User.GetCompanies / GetDepartments need a row with Permission > 0);
-- Permission 2 is Permissions.Full.
IF NOT EXISTS (SELECT * FROM ProfilePermissions) AND EXISTS (SELECT * FROM Users WHERE ID = 1) AND EXISTS (SELECT * FROM Departments WHERE ID = 1)
BEGIN
    INSERT ProfilePermissions (ProfileID, DepartmentID, UserID, Permission) VALUES (1, 1, 1, 2)
END
GO
