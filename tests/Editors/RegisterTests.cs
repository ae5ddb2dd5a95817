using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.Editors;
using TelreTia.Common.UIControls;
using Tests.Database;
using Xunit;

namespace Tests.Editors
{
    /// <summary>
    /// Registers: the lists the main window's menus open, and their editors adding and changing
    /// records in a database made from the shipped schema.
    /// </summary>
    [Collection("SqlServer")]
    public class RegisterTests : IDisposable
    {
        static string shipped;
        readonly SqlServerFixture server;
        readonly List<Form> forms = new List<Form>();

        public RegisterTests(SqlServerFixture server) { this.server = server; }

        public void Dispose()
        {
            forms.ForEach(f => f.Dispose());
            EDLibrary.UseInventory = false;
            BOLibrary.UseProductGroupDeliveryTrigger = BOLibrary.UseProductTypeDeliveryTrigger = false;
            BOLibrary.CurrentDepartment = null;
            BOLibrary.CurrentCompany = null;
            BOLibrary.AppSettings = null;
        }

        /// <summary>The shipped database (made once for the class), the first start's company and department current.</summary>
        void UseShippedDatabase()
        {
            if (shipped == null)
                shipped = SchemaTests.ShippedDatabase(server);
            Engine.ConnectionString = shipped;
            BOLibrary.AppSettings = null;
            BOLibrary.CurrentCompany = new Company();
            BOLibrary.CurrentCompany.Read(1);
            BOLibrary.CurrentDepartment = new Department();
            BOLibrary.CurrentDepartment.Read(1);
        }

        /// <summary>The editor control on a form, as ObjectEditorForm holds it.</summary>
        T OnForm<T>(T editor) where T : Control
        {
            var form = new Form();
            form.Controls.Add(editor);
            forms.Add(form);
            return editor;
        }

        static Control Find(Control editor, string name) => editor.Controls.Find(name, true).Single();

        static int Count(string sql)
        {
            using (var c = new SqlConnection(shipped))
            using (var cmd = new SqlCommand(sql, c))
            {
                c.Open();
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        static string WeighingSystemFolder()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(dir.FullName, "WeighingSystem"))) dir = dir.Parent;
            return Path.Combine(dir.FullName, "WeighingSystem");
        }

        // Every list a register menu of the main window opens (SelectorControl reads the list named as the
        // Editors member) is a table or a view of the shipped schema; the order lists are the order screen's.
        [Fact]
        public void MenuLists_AreTablesOrViewsOfTheShippedSchema()
        {
            string folder = WeighingSystemFolder();
            var structure = new DataSet();
            structure.ReadXmlSchema(Path.Combine(folder, "DBStructure.xsd"));
            var lists = new HashSet<string>(structure.Tables.Cast<DataTable>().Select(t => t.TableName), StringComparer.OrdinalIgnoreCase);
            foreach (Match view in Regex.Matches(File.ReadAllText(Path.Combine(folder, "CreateViewsProcFunc.sql")), @"CREATE VIEW (\w+)"))
                lists.Add(view.Groups[1].Value);

            var notRegisters = new[] { "Order", "Orders", "WeighingQueue", "SearchOrders", "OrderEditorSelector", "BarcodeScanner", "ModuleAccessRights" };
            var opened = Directory.GetFiles(Path.Combine(folder, "src"), "MainForm*.cs")
                .SelectMany(f => Regex.Matches(File.ReadAllText(f), @"AppLibrary\.ShowSelector\(Editors\.(\w+)\)").Cast<Match>())
                .Select(m => m.Groups[1].Value).Distinct().Except(notRegisters).ToList();

            Assert.Contains("Inventory", opened);
            Assert.All(opened, name => Assert.Contains(name, lists));
        }

        // Once the company editor has switched inventory on, the storages list (the menu's, and the ticket
        // line's storage picker) still reads: with storages shared between companies its criteria began with AND.
        [Fact]
        public void StoragesList_WithInventoryOn_ListsTheStorages()
        {
            UseShippedDatabase();
            Engine.ExecuteCommand(new SqlCommand("INSERT INTO Storages (RefNo, Name, StorageType, CompanyID) VALUES (7, 'Silo', 0, 1)"));
            EDLibrary.UseInventory = true;
            var storages = new GenericCollection(TelreTia.Common.Editors.Editors.StoragesView.ToString());
            EDLibrary.AddCriteriaParentToCollection(storages, BOLibrary.CurrentCompany, TelreTia.Common.Editors.Editors.StoragesView);
            storages.ReadCollection();
            Assert.Equal(1, storages.Count);
        }

        // In a grain department, the moisture readers window, loaded at the start, publishes its readers as
        // EDLibrary.Devices, which the storage editor's batcher list read as scale readers only (cast error).
        [Fact]
        public void StorageEditor_OpensWhileTheDevicesAreMoistureReaders()
        {
            UseShippedDatabase();
            var analyser = new TelreTia.Devices.MoistureReader { Name = "Grain 1" };
            TelreTia.Devices.MoistureReaderLibrary.MoistureReaders[analyser.Guid] = analyser;
            try
            {
                new Weighing_System.MoistureReaders().LoadMoistureReaders();
                OnForm(new StorageEditorControl(new Storage()));
            }
            finally
            {
                TelreTia.Devices.MoistureReaderLibrary.MoistureReaders.Clear();
                EDLibrary.Devices = new System.Collections.Hashtable();
            }
        }

        // A vehicle group with no name is refused and nothing is written (EditorControl reaches the required
        // box in its tab page); named, it is written for its company, and read back (its percent a
        // decimal(38, 8) value, "0.00000000") it passes the check again.
        [Fact]
        public void VehicleGroupEditor_RefusesAnEmptyName_AndTakesAStoredGroupAgain()
        {
            UseShippedDatabase();
            var group = new VehicleGroup();
            var editor = OnForm(new VehicleGroupEditorControl(group, BOLibrary.CurrentCompany));
            Assert.False(editor.SaveObject());
            Assert.Equal(0, Count("SELECT COUNT(*) FROM VehicleGroups"));

            Find(editor, "txtName").Text = "Trucks";
            Assert.True(editor.SaveObject());
            var stored = new VehicleGroup();
            stored.Read(group.ID);
            Assert.Equal(1, stored.Company.ID);

            Assert.True(OnForm(new VehicleGroupEditorControl(stored)).ValidateInput());
        }

        // A card made in the card editor is written with its number, company, department and parties; a
        // cleared number is refused before any check reads it.
        [Fact]
        public void CardEditor_WritesTheCard_AndRefusesAnEmptyNumber()
        {
            UseShippedDatabase();
            var vehicle = new Vehicle { RegNo = "ABC123", Company = BOLibrary.CurrentCompany };
            vehicle.Write();
            var card = new Card();
            var editor = OnForm(new CardEditorControl(card, BOLibrary.CurrentCompany));
            Find(editor, "txtRefNo").Text = "";
            Assert.False(editor.SaveObject());

            Find(editor, "txtRefNo").Text = "101";
            ((ComboBox)Find(editor, "cmbDepartment")).SelectedValue = 1;
            ((QuickSelectorControl)Find(editor, "vehicleQuickSelector")).SelectedObject = vehicle;
            Assert.True(editor.SaveObject());

            var stored = new Card();
            stored.Read(card.ID);
            Assert.Equal(101, stored.RefNo);
            Assert.Equal(1, stored.Company.ID);
            Assert.Equal(1, stored.Department.ID);
            Assert.Equal("ABC123", stored.Vehicle.RegNo);
            Assert.True(stored.Active);
        }

        // The filters build on DefaultFilter before their own controls exist: the project filter comes up with
        // the project types of the Quick view, shown by their QuickDescription.
        [Fact]
        public void ProjectsFilter_ComesUpWithItsProjectTypes()
        {
            UseShippedDatabase();
            new ProjectType { RefNo = 1, Name = "Demolition" }.Write();
            var combo = (ComboBox)Find(new ProjectsFilter(BOLibrary.CurrentCompany), "cmbProjectType");
            Assert.Equal("1 - Demolition", combo.GetItemText(Assert.Single(combo.Items.Cast<object>())));
        }

        // Outside the weighing system the payments list filtered on a client keeps that client's payments
        // (matched on ClientID, not on the payment's own ID).
        [Fact]
        public void PaymentsFilter_OutsideTheWeighingSystem_MatchesTheClientOnClientID()
        {
            UseShippedDatabase();
            var client = new Client { RefNo = 41, Name = "Payer", Company = BOLibrary.CurrentCompany };
            client.Write();
            var filter = new PaymentsFilter(BOLibrary.CurrentCompany);
            ((QuickSelectorControl)Find(filter, "clientQuickSelector")).SelectedObject = client;
            Assert.Contains("(ClientID = " + client.ID + ")", filter.Filter);
        }

        // In a quality control department a project search under a company, subprojects hidden, lists only
        // the top projects: the Code term stood outside the text group, so a subproject matching by name was listed.
        [Fact]
        public void ProjectsFilter_InAQualityControlDepartment_HidesMatchingSubprojects()
        {
            UseShippedDatabase();
            var lab = new Department { RefNo = 57, Name = "Lab", Company = BOLibrary.CurrentCompany };
            lab.Write();
            Engine.ExecuteCommand(new SqlCommand("INSERT INTO AppSettings (Name, Value, DepartmentID) VALUES ('BusinessType', '57', " + lab.ID + ")"));
            BOLibrary.CurrentDepartment = lab;
            Engine.ExecuteCommand(new SqlCommand("INSERT INTO Projects (RefNo, Name) VALUES (57, 'Zeta')"));
            Engine.ExecuteCommand(new SqlCommand("INSERT INTO Projects (RefNo, Name, ProjectID) VALUES (58, 'Zeta North', (SELECT ID FROM Projects WHERE RefNo = 57))"));
            var filter = new ProjectsFilter(BOLibrary.CurrentCompany);
            Find(filter, "txtFilter").Text = "Zeta";
            Assert.Equal(1, Count("SELECT COUNT(*) FROM Projects WHERE " + filter.Filter));
        }

        // A transport zone the base save refuses (no name) is not closed as saved, and its vehicle-type
        // prices are not written without it.
        [Fact]
        public void TransportZoneEditor_RefusedByTheBaseSave_ReturnsFalse()
        {
            UseShippedDatabase();
            var editor = OnForm(new TransportZoneEditorControl(new TransportZone(), BOLibrary.CurrentCompany));
            Assert.False(editor.SaveObject());
            Assert.Equal(0, Count("SELECT COUNT(*) FROM TransportZones"));
        }

        // A new zone named before its Ref. No. is first read is written: the read marked the zone
        // unchanged, so the write skipped it and still reported success.
        [Fact]
        public void TransportZone_NamedBeforeItsRefNoIsRead_IsWritten()
        {
            UseShippedDatabase();
            var zone = new TransportZone { Name = "South", Company = BOLibrary.CurrentCompany };
            Assert.True(zone.RefNo > 0);
            Assert.True(zone.Write());
            Assert.Equal(1, Count("SELECT COUNT(*) FROM TransportZones WHERE Name = 'South'"));
            Engine.ExecuteCommand(new SqlCommand("DELETE FROM TransportZones WHERE Name = 'South'"));
        }

        // A zone's vehicle-type price cleared and then entered again is stored: the cleared price's delete mark
        // stayed on the link, so saving deleted it and the new price was lost.
        [Fact]
        public void TransportZoneEditor_StoresAPriceClearedAndEnteredAgain()
        {
            UseShippedDatabase();
            var truck = new VehicleType { RefNo = 1, Name = "Truck" };
            truck.Write();
            var zone = new TransportZone { RefNo = 1, Name = "North", Company = BOLibrary.CurrentCompany };
            zone.Write();
            new TransportZoneVehicleType { TransportZone = zone, VehicleType = truck, UnitPrice = 10 }.Write();

            var editor = OnForm(new TransportZoneEditorControl(zone));
            var price = ((DataGridView)Find(editor, "vehicleTypesList")).Rows[0].Cells["colUnitPrice"];
            price.Value = DBNull.Value;
            editor.ControlToObject();
            price.Value = 12m;
            editor.ControlToObject();
            Assert.True(editor.SaveObject());
            Assert.Equal(1, Count("SELECT COUNT(*) FROM TransportZonesVehicleTypes WHERE RecordDeleted = 0 AND UnitPrice = 12"));
        }

        // A cash drawer's cleared Ref. No. is stored as 0, as its cleared balance is.
        [Fact]
        public void CashDrawerEditor_StoresAClearedRefNoAsZero()
        {
            UseShippedDatabase();
            var drawer = new CashDrawer { RefNo = 7, Name = "Front" };
            drawer.Write();
            var editor = OnForm(new CashDrawerEditorControl(drawer));
            Find(editor, "txtRefNo").Text = "";
            Assert.Equal(0, drawer.RefNo);
        }

        // A cash drawer's balance change saved twice is logged once: the second save compared against the
        // balance the editor opened with and logged the change again.
        [Fact]
        public void CashDrawerEditor_SavedAgain_LogsTheBalanceChangeOnce()
        {
            UseShippedDatabase();
            EDLibrary.CurrentUser = new User();
            EDLibrary.CurrentUser.Read(1);
            var drawer = new CashDrawer { RefNo = 8, Name = "Back" };
            drawer.Write();
            var editor = OnForm(new CashDrawerEditorControl(drawer));
            Find(editor, "txtBalance").Text = "120";
            Assert.True(editor.SaveObject());
            Assert.True(editor.SaveObject());
            Assert.Equal(1, Count("SELECT COUNT(*) FROM CashDrawerDetails WHERE Remarks = 'BALANCE CHANGE' AND CashDrawerID = " + drawer.ID));
        }

        // A cash drawer editor made without a drawer (as the designer makes it) comes up with its log's columns
        // and no log read.
        [Fact]
        public void CashDrawerEditor_WithoutADrawer_ComesUpWithItsLogColumns()
        {
            var log = (DataGridView)Find(OnForm(new CashDrawerEditorControl()), "dgLog");
            Assert.Contains("colRemarks", log.Columns.Cast<DataGridViewColumn>().Select(c => c.Name));
            Assert.Null(log.DataSource);
        }

        // A client group's cleared Ref. No. is refused on OK as an empty required box: neither the parse at
        // each change nor the duplicate check (SQL built with the number) throws on it.
        [Fact]
        public void ClientGroupEditor_RefusesAClearedRefNo()
        {
            UseShippedDatabase();
            var editor = OnForm(new ClientGroupEditorControl(new ClientGroup()));
            Find(editor, "txtName").Text = "Retail";
            Find(editor, "txtRefNo").Text = "";
            Assert.False(editor.SaveObject());
            Assert.Equal(0, Count("SELECT COUNT(*) FROM ClientGroups WHERE Name = 'Retail'"));
        }

        // A client group's cleared terms of payment are taken as 0: the parse at each change threw on the
        // empty box.
        [Fact]
        public void ClientGroupEditor_TakesClearedTermsOfPaymentAsZero()
        {
            UseShippedDatabase();
            var group = new ClientGroup { TermsOfPayment = 30 };
            var editor = OnForm(new ClientGroupEditorControl(group));
            Find(editor, "txtTermsOfPayment").Text = "";
            Assert.Equal(0, group.TermsOfPayment);
        }

        // A picker group's and a transport route's cleared Ref. No. is taken as 0 (refused on OK as an empty
        // required box): the parse at each change threw on the empty box.
        [Fact]
        public void PickerGroupAndTransportRouteEditors_TakeAClearedRefNoAsZero()
        {
            UseShippedDatabase();
            var group = new ClientGroup { RefNo = 7, Name = "Pickers" };
            group.Write();
            Find(OnForm(new TelreTia.Common.Editors.Picker.PickerGroupEditorControl(group)), "txtRefNo").Text = "";
            Assert.Equal(0, group.RefNo);

            var route = new TransportRoute { RefNo = 7, Name = "North", RouteDate = DateTime.Today };
            route.Write();
            Find(OnForm(new TransportRouteSelnoviaEditorControl(route)), "txtRefNo").Text = "";
            Assert.Equal(0, route.RefNo);
        }

        // A product type's cleared hold days are taken as 0: the parse at each change threw on the empty box.
        [Fact]
        public void ProductTypeEditor_TakesClearedHoldDaysAsZero()
        {
            UseShippedDatabase();
            var type = new ProductType { RefNo = 9, Name = "Held", HoldPaymentDays = 14, Company = BOLibrary.CurrentCompany };
            type.Write();
            Find(OnForm(new ProductTypeEditorControl(type)), "txtHoldDays").Text = "";
            Assert.Equal(0, type.HoldPaymentDays);
        }

        // A picker chosen in a picker group's editor is moved to the group when the group is saved, not when it is
        // chosen: the choice wrote the picker at once, so a cancelled edit still moved it.
        [Fact]
        public void PickerGroupEditor_MovesAChosenPickerOnlyOnSave()
        {
            UseShippedDatabase();
            var old = new ClientGroup { RefNo = 11, Name = "Morning", Company = BOLibrary.CurrentCompany };
            old.Write();
            var group = new ClientGroup { RefNo = 12, Name = "Evening", Company = BOLibrary.CurrentCompany };
            group.Write();
            var picker = new Client { RefNo = 51, Name = "Picker", ClientGroup = old, Company = BOLibrary.CurrentCompany };
            picker.Write();
            var editor = OnForm(new TelreTia.Common.Editors.Picker.PickerGroupEditorControl(group));
            ((QuickSelectorControl)Find(editor, "pickersQuickSelector")).SelectedObjects = new List<PersistentObject> { picker };
            Find(editor, "txtRemarks").Text = "late shift";
            Assert.Equal(1, Count("SELECT COUNT(*) FROM Clients WHERE ClientGroupID = " + old.ID));
            Assert.True(editor.SaveObject());
            Assert.Equal(1, Count("SELECT COUNT(*) FROM Clients WHERE ClientGroupID = " + group.ID));
        }

        // An order taken off a transport route stays unticked, and the route date free, when the list is read
        // again (Show all ticked): the reload ticked the removed order again and locked the date.
        [Fact]
        public void TransportRouteEditor_AnOrderTakenOffStaysUntickedOnReload()
        {
            UseShippedDatabase();
            var route = new TransportRoute { RefNo = 8, Name = "South", RouteDate = DateTime.Today };
            route.Write();
            Engine.ExecuteCommand(new SqlCommand("INSERT INTO ExternalOrders (OrderNo, DeliveryDate, Processed) VALUES ('E1', CONVERT(date, GETDATE()), 1)"));
            Engine.ExecuteCommand(new SqlCommand("INSERT INTO TransportRouteDetails (TransportRouteID, ExternalOrderID, RouteOrder) VALUES (" + route.ID + ", (SELECT ID FROM ExternalOrders WHERE OrderNo = 'E1'), 1)"));
            var editor = OnForm(new TransportRouteSelnoviaEditorControl(route));
            var grid = (DataGridView)Find(editor, "routeDetailsList");
            Assert.True(Convert.ToBoolean(grid.Rows[0].Cells[0].Value));
            grid.Rows[0].Cells[0].Value = false;
            typeof(TransportRouteSelnoviaEditorControl).GetMethod("SynchronizeRouteDetails", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(editor, new object[] { Convert.ToInt32(grid.Rows[0].Cells["colID"].Value), false });
            ((CheckBox)Find(editor, "chkShowAll")).Checked = true;
            Assert.False(Convert.ToBoolean(grid.Rows[0].Cells[0].Value));
            Assert.True(Find(editor, "dtpDeliveryDate").Enabled);
        }

        // Two invoices selected in the invoices list and deleted (Yes: no reason asked for each) are the two deleted,
        // with no reason asked: each row took the grid's first selected row, after the first delete the first row of
        // the list read again, and the second row counted that one selected row as a single delete and asked its reason.
        [Fact]
        public void InvoicesList_DeletesTheSelectedInvoices()
        {
            UseShippedDatabase();
            EDLibrary.CurrentUser = new User();
            EDLibrary.CurrentUser.Read(1);
            foreach (string number in new[] { "1001", "1002", "1003" })
                Engine.ExecuteCommand(new SqlCommand("INSERT INTO Invoices (InvoiceNumber, InvoiceAmount, Status) VALUES ('" + number + "', 100, 'Unpaid')"));
            var list = OnForm(new SelectorControl(TelreTia.Common.Editors.Editors.Invoices, BOLibrary.CurrentCompany, false));
            list.FindForm().Show();
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            typeof(SelectorControl).GetMethod("FindObjects", flags).Invoke(list, null);
            foreach (DataGridViewRow row in list.dgList.Rows) row.Selected = row.Index > 0;
            int asked = 0;
            using (var yes = new Timer { Interval = 200 })
            {
                yes.Tick += (s, e) => { foreach (Form f in Application.OpenForms) if (f.Modal) { f.DialogResult = DialogResult.Yes; asked++; break; } };
                yes.Start();
                typeof(SelectorControl).GetMethod("tsbDelete_Click", flags).Invoke(list, new object[] { null, EventArgs.Empty });
            }
            Assert.Equal(1, asked);
            Assert.Equal(2, Count("SELECT COUNT(*) FROM Invoices WHERE RecordDeleted = 1 AND InvoiceNumber IN ('1002', '1003')"));
            Assert.Equal(0, Count("SELECT COUNT(*) FROM Invoices WHERE RecordDeleted = 1 AND InvoiceNumber = '1001'"));
        }

        // On the start settings a product's price takes cents (nothing set the currency decimals, so the price
        // box took no decimal point and 4800.50 typed was stored as 48005).
        [Fact]
        public void ProductEditor_OnTheStartSettings_TakesAPriceWithCents()
        {
            UseShippedDatabase();
            EDLibrary.CurrentUser = new User();
            EDLibrary.CurrentUser.Read(1);
            AppLibrary.SetApplicationSettings();
            var editor = OnForm(new ProductEditorControl(new Product(), BOLibrary.CurrentCompany));
            var price = (InputTextBox)Find(editor, "txtUnitPrice");
            price.Text = "4800.50";
            Assert.True(price.HasValidInput);
        }

        // A new product saved with a price gets its price history row under its own ID: the row was written
        // before the product, when it had none.
        [Fact]
        public void ProductEditor_NewProductWithAPrice_WritesItsPriceHistoryUnderItsID()
        {
            UseShippedDatabase();
            EDLibrary.CurrentUser = new User();
            EDLibrary.CurrentUser.Read(1);
            AppLibrary.SetApplicationSettings();
            Engine.ExecuteCommand(new SqlCommand("INSERT INTO ProductGroups (RefNo, Name, CompanyID) VALUES (1, 'Stone', 1)"));
            Engine.ExecuteCommand(new SqlCommand("INSERT INTO ProductTypes (RefNo, Name, CompanyID) VALUES (1, 'Bulk', 1)"));
            var editor = OnForm(new ProductEditorControl(new Product(), BOLibrary.CurrentCompany));
            Find(editor, "txtName").Text = "Gravel";
            Find(editor, "txtUnitPrice").Text = "12.50";
            Assert.True(editor.SaveObject());
            Assert.Equal(1, Count("SELECT COUNT(*) FROM ProductPriceHistory WHERE Price = 12.5 AND ProductID = (SELECT ID FROM Products WHERE Name = 'Gravel')"));
        }

        // With the delivery triggers on, a product group's and a product type's trigger is stored without barring
        // the department's products on the terminals (which list the products NOT IN the department's live
        // restrictions): the row added for the department has no product, so stored live it barred them all.
        // Saved again, the trigger is kept.
        [Fact]
        public void ProductGroupAndTypeEditors_StoreTheTrigger_WithoutBarringTheProducts()
        {
            UseShippedDatabase();
            BOLibrary.UseProductGroupDeliveryTrigger = BOLibrary.UseProductTypeDeliveryTrigger = true;
            Engine.ExecuteCommand(new SqlCommand("INSERT INTO Products (RefNo, Name, CompanyID) VALUES (31, 'Washed sand', 1)"));
            var group = new ProductGroup { RefNo = 31, Name = "Sand", Company = BOLibrary.CurrentCompany };
            group.Write();
            var type = new ProductType { RefNo = 31, Name = "Loose", Company = BOLibrary.CurrentCompany };
            type.Write();
            for (int save = 0; save < 2; save++)
                foreach (EditorControl editor in new EditorControl[] { OnForm(new ProductGroupEditorControl(group)), OnForm(new ProductTypeEditorControl(type)) })
                {
                    ((NumericUpDown)Find(editor, "nupWeighingsWarning")).Value = 5;
                    Assert.True(editor.SaveObject());
                    Assert.Equal(1, Count("SELECT COUNT(*) FROM Products WHERE Name = 'Washed sand' AND ID NOT IN (SELECT ProductID FROM DepartmentProductRestrictions WHERE RecordDeleted = 0 AND DepartmentID = 1)"));
                }
            Assert.Equal(1, Count("SELECT COUNT(*) FROM DepartmentProductRestrictions WHERE UsesCountTrigger = 5 AND ProductGroupID = " + group.ID));
            Assert.Equal(1, Count("SELECT COUNT(*) FROM DepartmentProductRestrictions WHERE UsesCountTrigger = 5 AND ProductTypeID = " + type.ID));
        }

        // A client's Print ticket box (ticked for a new client) is stored, so a saved client's
        // tickets are printed and mailed (the column defaults to 0); unticked it is stored as not to print.
        // The client's price list, whose lines price its tickets, is stored too.
        [Fact]
        public void ClientEditor_StoresPrintTicketAndPriceList()
        {
            UseShippedDatabase();
            EDLibrary.CurrentUser = new User();
            EDLibrary.CurrentUser.Read(1);
            Engine.ExecuteCommand(new System.Data.SqlClient.SqlCommand("INSERT INTO PriceLists (RefNo, Name) VALUES (7, 'Contract')"));
            var editor = OnForm(new ClientEditorControl(new Client(), BOLibrary.CurrentCompany));
            var print = editor.Controls.OfType<CheckBox>().Single(c => c.Text == "Print ticket");
            Assert.True(print.Checked);
            editor.Controls.OfType<InputTextBox>().ElementAt(1).Text = "Acme";
            var priceList = editor.Controls.OfType<ComboBox>().Single(c => c.Items.OfType<PriceList>().Any());
            priceList.SelectedIndex = 1;
            Assert.True(editor.SaveObject());
            Assert.Equal(1, Count("SELECT COUNT(*) FROM Clients WHERE Name = 'Acme' AND PrintTicket = 1 AND PriceListID = (SELECT ID FROM PriceLists WHERE RefNo = 7)"));
            print.Checked = false;
            Assert.True(editor.SaveObject());
            Assert.Equal(1, Count("SELECT COUNT(*) FROM Clients WHERE Name = 'Acme' AND PrintTicket = 0"));
        }

        // A department's check printing and card processing are stored, the transaction key
        // encrypted as the card payment decrypts it.
        [Fact]
        public void DepartmentEditor_StoresCheckPrintingAndCardProcessing()
        {
            UseShippedDatabase();
            var department = new Department();
            var editor = OnForm(new DepartmentEditorControl(department, BOLibrary.CurrentCompany));
            Find(editor, "txtRefNo").Text = "2";
            Find(editor, "txtName").Text = "North";
            ((CheckBox)Find(editor, "chkUsePrintChecks")).Checked = true;
            Find(editor, "txtCheckThreshold").Text = "500";
            ((CheckBox)Find(editor, "chkUseCreditCardProcessing")).Checked = true;
            ((ComboBox)Find(editor, "cmbCardProcessingType")).SelectedIndex = 1;
            Find(editor, "txtAPILoginKey").Text = "login-id";
            Find(editor, "txtTransactionKey").Text = "tx-key";
            Assert.True(editor.SaveObject());

            var stored = new Department();
            stored.Read(department.ID);
            Assert.True(stored.UsePrintChecks && stored.UseCreditCardProcessing);
            Assert.Equal(500, stored.CheckThreshold);
            Assert.Equal(1, stored.CardProcessingType);
            Assert.Equal("login-id", stored.APILoginKey);
            Assert.NotEqual("tx-key", stored.TransactionKey);
            Assert.Equal("tx-key", Engine.Encryptor.Decrypt(stored.TransactionKey));
        }

        // The list rows are tall enough for Mono to draw their text: the lists' 16 pixels grow to the font's.
        [Fact]
        public void ListRows_AreTallerThanTheirText()
        {
            var grid = new DataGridViewDoubleBuffered();
            grid.RowTemplate.Height = 16;
            Assert.True(grid.RowTemplate.Height >= grid.Font.Height + 4);
        }
    }
}
