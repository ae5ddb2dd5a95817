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
-- The modules a profile or user is given rights to: one per editor, its ID the Editors value that
-- EDLibrary.GetPermission looks the ModuleID up by, its name the Editors name the rights editors show.
IF NOT EXISTS (SELECT * FROM Modules)
BEGIN
    SET IDENTITY_INSERT Modules ON
    INSERT Modules (ID, Name) VALUES
        (1, N'Clients'), (2, N'Products'), (3, N'OrdersView'), (4, N'Vehicles'), (5, N'Projects'),
        (6, N'ExternalOrders'), (7, N'Media'), (8, N'PriceLists'), (9, N'CardsView'), (10, N'Invoices'),
        (11, N'PostCodes'), (12, N'Users'), (13, N'ProductGroups'), (14, N'ProductTypes'), (15, N'StoragesView'),
        (16, N'ClientGroups'), (17, N'PickerGrouppedOrdersView'), (18, N'VehicleGroups'), (19, N'Departments'),
        (20, N'PickerOrderLinesView'), (21, N'TransportRoutes'), (22, N'ClientContacts'),
        (23, N'ProductSuppliersView'), (24, N'Profiles'), (25, N'TransportZones'), (26, N'Companies'),
        (27, N'CreditLimits'), (28, N'Customers'), (29, N'Inventory'), (30, N'Orders'), (31, N'CTC_Applications'),
        (32, N'OrdersLabWetView'), (33, N'PickerPriceListView'), (34, N'Units'), (35, N'Modules'),
        (36, N'OrdersLabDryView'), (37, N'PaymentsView'), (38, N'PostRegions'), (39, N'VINData'),
        (40, N'CashDrawer'), (41, N'ClientContactsCreditCards'), (42, N'CustomFields'), (43, N'ProjectTypes'),
        (44, N'Reports'), (45, N'Settings'), (46, N'StoragesInv'), (47, N'TransportRouteDetailsView'),
        (48, N'Cards'), (49, N'PriceListDetailsView'), (50, N'ProductLimits'), (51, N'VehicleWeights'),
        (52, N'Order'), (53, N'PriceListTypes'), (54, N'RFIDCards'), (55, N'Storages'), (56, N'VehicleTypes'),
        (57, N'ApplicationConfiguration'), (58, N'BarcodeScanner'), (59, N'BatchPayment'), (60, N'Designer'),
        (61, N'FunctionalityConfiguration'), (62, N'GeneralProducts'), (63, N'ModuleAccessRights'),
        (64, N'OrderEditorSelector'), (65, N'Parameters'), (66, N'PickerCaseView'), (67, N'PrintOrder'),
        (68, N'ProductsGroups'), (69, N'ProjectTypesSelector'), (70, N'RFID'), (71, N'Regions'),
        (72, N'SearchOrders'), (73, N'TicketRequirements'), (74, N'TransportRouteSelector'), (75, N'UnitSelector'),
        (76, N'VehiclesPurchased'), (77, N'WeighingQueue'), (78, N'Zones'), (79, N'Payments')
    SET IDENTITY_INSERT Modules OFF
END
GO
-- The first user's rights to each module of the department: Full, as the Administrators profile gives them (the user
-- editor writes None for each module a user holds no row for when it saves him, which locked the first user out).
IF NOT EXISTS (SELECT * FROM ProfilePermissions WHERE ModuleID IS NOT NULL) AND EXISTS (SELECT * FROM Users WHERE ID = 1) AND EXISTS (SELECT * FROM Departments WHERE ID = 1)
BEGIN
    INSERT ProfilePermissions (ProfileID, DepartmentID, UserID, ModuleID, Permission) SELECT 1, 1, 1, ID, 2 FROM Modules
END
GO
