using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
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
    /// The weighing ticket: the Editors' order lines list and line editor on a database made from the
    /// shipped schema, with the settings the main window applies at its start.
    /// </summary>
    [Collection("SqlServer")]
    public class WeighingTicketTests : IDisposable
    {
        readonly SqlServerFixture server;
        public WeighingTicketTests(SqlServerFixture server) { this.server = server; }

        public void Dispose()
        {
            EDLibrary.CurrentUser = null;
            EDLibrary.UseInventory = false;
            EDLibrary.CalculateNetUsingMC = false;
            EDLibrary.MakeSamples = false;
            BOLibrary.ChooseUnit = false;
            BOLibrary.CurrentDepartment = null;
            BOLibrary.CurrentCompany = null;
            BOLibrary.AppSettings = null;
            EDLibrary.CurrentApplication = default(TelreTiaApplications);
            BOLibrary.CurrentApplication = default(TelreTiaApps);
        }

        /// <summary>A database as the first start makes it, with a product sold by the kilogram, for user 1.</summary>
        void StartOnShippedDatabase()
        {
            Engine.ConnectionString = SchemaTests.ShippedDatabase(server);
            Engine.ExecuteCommand(new SqlCommand("INSERT INTO Products (RefNo, Name, Category, CompanyID, UnitId, UnitPrice, VATPercent, CalcFormulaId) " +
                "VALUES (10, 'Gravel', 0, 1, 2, 0.5, 25, 0)"));
            EDLibrary.CurrentApplication = TelreTiaApplications.WeighingSystem;
            BOLibrary.CurrentApplication = TelreTiaApps.WeighingSystem;
            BOLibrary.AppSettings = null;
            var user = new User();
            user.Read(1);
            EDLibrary.CurrentUser = user;
            AppLibrary.LoadSettings();
            AppLibrary.SetApplicationSettings();
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>The ticket in its lines list on the form, with the product Gravel chosen in its line's box.</summary>
        static QuickSelectorControl ChooseProduct(Form form, Order order)
        {
            var lines = new OrderLinesList();
            form.Controls.Add(lines);
            lines.Order = order;
            var product = new Product();
            product.Read(1);
            var productBox = Find<QuickSelectorControl>(lines, "productQuickSelector");
            productBox.SelectedObject = product;
            return productBox;
        }

        // A new ticket opens with one product line; the product chosen in its box is weighed, so the two weights
        // typed are kept with their times and give the net, and the written ticket holds them. With no price
        // structure of its own the ticket takes every pricing method, so the line is priced by the product's unit
        // price: 0.5 per kg is 500 per tonne, the unit the weights are kept in, so 26250 t give 13125000.
        [Fact]
        public void ProductAndTwoTypedWeights_AreKeptOnTheTicketLineAndWritten()
        {
            StartOnShippedDatabase();
            var order = new Order();
            order.Department = BOLibrary.CurrentDepartment;
            using (var form = new Form())
            {
                ChooseProduct(form, order);
                Find<TextBox>(form, "txtWh1").Text = "12400";
                Find<TextBox>(form, "txtWh2").Text = "38650";
            }

            var line = order.Lines[0];
            Assert.Equal(new[] { 12400m, 38650m, 26250m }, new[] { line.S1_Weight, line.S2_Weight, line.Net });
            Assert.NotEqual(DateTime.MinValue, line.S1_Datetime);
            Assert.True(order.Write());
            var read = new Order();
            read.Read(order.ID);
            var readLine = read.Lines[0];
            Assert.Equal(1, readLine.Product.ID);
            Assert.Equal(26250m, readLine.Net);
            Assert.Equal(13125000m, readLine.BaseAmount);
        }

        // With inventory on, as the start settings put it by default, a ticket line still opens (its Resize, raised
        // while the line is built, reached the inventory label before it was made) and shows an inventory product's label.
        [Fact]
        public void WithInventoryOn_ATicketLineOpensWithItsInventoryLabel()
        {
            StartOnShippedDatabase();
            Engine.ExecuteCommand(new SqlCommand("UPDATE Products SET InventoryProduct = 1 WHERE ID = 1"));
            var order = new Order();
            order.Department = BOLibrary.CurrentDepartment;
            using (var form = new Form())
            {
                var productBox = ChooseProduct(form, order);
                Assert.Contains(productBox.Parent.Controls.Cast<Control>(), c => c is Label && c.Text == "N/A");
            }
        }

        // With the moisture deduction on (a department setting), a new ticket opens in the grain line panel: its
        // price was refreshed before the panel made its price manager.
        [Fact]
        public void WithMoistureDeduction_AGrainTicketOpens()
        {
            StartOnShippedDatabase();
            EDLibrary.CalculateNetUsingMC = true;
            var order = new Order();
            order.Department = BOLibrary.CurrentDepartment;
            using (var form = new Form())
            {
                var lines = new OrderLinesListEx();
                form.Controls.Add(lines);
                lines.Order = order;
                Find<TextBox>(lines, "txtTemperature").Text = "19.4";
            }
            Assert.Equal(19.4m, order.Lines[0].Temperature);
        }

        // Finishing a ticket in its editor writes the order's second weighing time, which the order list shows and
        // the transaction and data exports select the finished tickets by.
        [Fact]
        public void Finish_WritesTheSecondWeighingTimeOfTheTicket()
        {
            StartOnShippedDatabase();
            var order = new Order();
            order.Department = BOLibrary.CurrentDepartment;
            using (var form = new Form())
            {
                ChooseProduct(form, order);
                Find<TextBox>(form, "txtWh1").Text = "12400";
                Find<TextBox>(form, "txtWh2").Text = "38650";
            }
            Assert.True(order.Write());

            new MainOrderEditor(order).EditorControl.CloseOrder();

            var read = new Order();
            read.Read(order.ID);
            Assert.Equal(OrderStatuses.Closed, read.Status);
            Assert.Equal(read.Lines[0].S2_Datetime, read.S2_Datetime);
        }

        // Unfinish (answered Yes) reopens a finished ticket and writes the time it was reopened.
        [Fact]
        public void Unfinish_WritesTheUnfinishTime()
        {
            StartOnShippedDatabase();
            var order = new Order();
            order.Department = BOLibrary.CurrentDepartment;
            order.Status = OrderStatuses.Closed;
            Assert.True(order.Write());
            DateTime before = DateTime.Now.AddSeconds(-1);
            using (var yes = new Timer { Interval = 200 })
            {
                yes.Tick += (s, e) => { foreach (Form f in Application.OpenForms) if (f.Modal) { f.DialogResult = DialogResult.Yes; break; } };
                yes.Start();
                new MainOrderEditor(order).EditorControl.UnCloseOrder();
            }

            var read = new Order();
            read.Read(order.ID);
            Assert.Equal(OrderStatuses.NewOrder, read.Status);
            Assert.True(read.UnFinish_DateTime >= before);
        }

        // A ticket opens in the scrap lines list: its first line is priced by a price manager made for that line
        // before its prices are refreshed, so 26250 t at 500 per tonne give 13125000, as on the ticket's lines list.
        [Fact]
        public void AScrapTicketOpens_AndItsLineIsPriced()
        {
            StartOnShippedDatabase();
            var order = new Order();
            order.Department = BOLibrary.CurrentDepartment;
            using (var form = new Form())
            {
                var lines = new OrderLinesListScrap();
                form.Controls.Add(lines);
                lines.Order = order;
                var product = new Product();
                product.Read(1);
                Find<QuickSelectorControl>(lines, "productQuickSelector").SelectedObject = product;
                Find<TextBox>(lines, "txtWh1").Text = "12400";
                Find<TextBox>(lines, "txtWh2").Text = "38650";
            }
            Assert.Equal(13125000m, order.Lines[0].BaseAmount);
        }

        // Deleting a saved ticket line answered No keeps the line and queues no stock adjustment for it, in the
        // ticket's lines list and in the scrap lines list.
        [Fact]
        public void DeletingASavedLineAnsweredNo_QueuesNoStockAdjustment()
        {
            StartOnShippedDatabase();
            var order = new Order();
            order.Department = BOLibrary.CurrentDepartment;
            using (var form = new Form())
            {
                ChooseProduct(form, order);
                Find<TextBox>(form, "txtWh1").Text = "12400";
            }
            Assert.True(order.Write());
            BOLibrary.InventoryAdjustmentList.Clear();
            foreach (Control lines in new Control[] { new OrderLinesList(), new OrderLinesListScrap() })
                using (var form = new Form())
                using (var no = new Timer { Interval = 200 })
                {
                    form.Controls.Add(lines);
                    var read = new Order();
                    read.Read(order.ID);
                    lines.GetType().GetProperty("Order").SetValue(lines, read);
                    no.Tick += (s, e) => { foreach (Form f in Application.OpenForms) if (f.Modal) { f.DialogResult = DialogResult.No; break; } };
                    no.Start();
                    typeof(Button).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(Find<Button>(lines, "btnDelete"), new object[] { EventArgs.Empty });
                    Assert.False(read.Lines[0].IsDeleted);
                }
            Assert.Empty(BOLibrary.InventoryAdjustmentList);
        }

        // A vehicle's stored tare put in the first weighing after a key was typed there (by a user who may type weights)
        // is not recorded as typed by hand: on the grain lines list, where the vehicle is picked on the line, and on
        // the ticket's and scrap lists.
        [Fact]
        public void AVehiclesTareAfterAKeyPress_IsNotRecordedAsTypedByHand()
        {
            StartOnShippedDatabase();
            EDLibrary.CurrentUser.AllowManualWeightEntry = true;
            var vehicle = new Vehicle { RegNo = "AB 123" };
            vehicle.Write();
            new VehicleWeight { Vehicle = vehicle, TaraWeight = 9000 }.Write();
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            foreach (Control lines in new Control[] { new OrderLinesListEx2(), new OrderLinesList(), new OrderLinesListScrap() })
            {
                var order = new Order();
                order.Department = BOLibrary.CurrentDepartment;
                using (var form = new Form())
                {
                    form.Controls.Add(lines);
                    lines.GetType().GetProperty("Order").SetValue(lines, order);
                    typeof(Control).GetMethod("OnKeyPress", flags).Invoke(Find<TextBox>(lines, "txtWh1"), new object[] { new KeyPressEventArgs('5') });
                    if (lines is OrderLinesListEx2) Find<QuickSelectorControl>(lines, "vehicleQuickSelector").SelectedObject = vehicle;
                    else lines.GetType().GetMethod("SetVehicleTara", flags, null, new[] { typeof(decimal) }, null).Invoke(lines, new object[] { 9000m });
                }
                Assert.Equal(9000m, order.Lines[0].S1_Weight);
                Assert.False(order.Lines[0].Manuel_S1, lines.GetType().Name);
            }
        }

        // A scale weight with the decimals the department shows is valid input, so the ticket can be saved, and the
        // chosen product's name is drawn opaque when its type holds no colour (Mono drew it transparent).
        [Fact]
        public void AWeightWithTheShownDecimals_IsValidAndTheProductShows()
        {
            StartOnShippedDatabase();
            var order = new Order();
            order.Department = BOLibrary.CurrentDepartment;
            using (var form = new Form())
            {
                var productBox = ChooseProduct(form, order);
                var weight = Find<InputTextBox>(form, "txtWh1");
                weight.Text = "12.34";
                Assert.True(weight.HasValidInput);
                Assert.Equal(255, productBox.ForeColor.A);
            }
        }

        // On a layout with the weighing-details line, the moisture button asks the moisture readers window,
        // which reads the analyser's last reading, and its moisture, test weight and temperature go on the ticket line.
        [Fact]
        public void MoistureButton_PutsTheAnalysersReadingOnTheTicketLine()
        {
            StartOnShippedDatabase();
            var analyser = new TelreTia.Devices.MoistureReader { Name = "Grain 1", Class = "DICKEY-john GAC2100", Stability = 1,
                CommandResults = "                ,12/14/26,10:20,13.7,59.1,19.4,1,2,Gravel,SN4711,0,0,0,0,0\r\n" };
            TelreTia.Devices.MoistureReaderLibrary.MoistureReaders[analyser.Guid] = analyser;
            var layout = new DataSet();
            DataTable panel = layout.Tables.Add("Panel");
            foreach (string column in new[] { "Parent", "Orientation", "Dock", "Panel1Name", "Panel2Name", "Editor1", "Editor2", "Size", "SplitterDistance" })
                panel.Columns.Add(column);
            panel.Rows.Add("", (int)Orientation.Horizontal, (int)DockStyle.Fill, "P1Line", "P2Notes", (int)OrderEditorControls.Line, (int)OrderEditorControls.Notes, 0, 0);
            Department department = BOLibrary.CurrentDepartment;
            EDLibrary.OrderLayouts[(int)department.BusinessType + "," + (int)department.SpecialType] = layout;
            EDLibrary.UseMoistureReader = true;
            var order = new Order();
            order.Department = department;
            var product = new Product();
            product.Read(1);
            try
            {
                var readers = new Weighing_System.MoistureReaders();
                readers.LoadMoistureReaders();
                EDLibrary.MoistureReaderManager = new MoistureReaderManager(readers);
                using (var form = new Form { Width = 1600 })
                {
                    var editor = new OrderEditorControlEx(order, department) { Dock = DockStyle.Fill };
                    form.Controls.Add(editor);
                    form.Show();
                    var productBox = Find<QuickSelectorControl>(editor, "productQuickSelector");
                    productBox.SelectedObject = product;
                    // The line's inventory label (inventory is on by default) keeps to the stretched product box's
                    // right edge; placed at its first narrow width, it lay over the moisture button.
                    Assert.Equal(productBox.Right - 1, productBox.Parent.Controls.Cast<Control>().Single(c => c.Text == "Inventory").Right);
                    // The box ends 6 px left of the Test Wh box at the panel's real width, not at its narrow first one.
                    Assert.Equal(Find<Control>(editor, "txtTestWeight").Left - 6, productBox.Right);
                    Find<Button>(editor, "btnStartMoisture").PerformClick();
                }
                var line = order.Lines[0];
                Assert.Equal(new[] { 13.7m, 59.1m, 19.4m }, new[] { line.HumidityPercent, line.M3stk, line.Temperature });
            }
            finally
            {
                TelreTia.Devices.MoistureReaderLibrary.MoistureReaders.Clear();
                EDLibrary.OrderLayouts.Clear();
                EDLibrary.UseMoistureReader = false;
                EDLibrary.MoistureReaderManager = null;
            }
        }

        // A batch start takes a stored weight whose tare is the ticket's first weighing only from the ticket's
        // own vehicle, not another vehicle's record with that tare.
        [Fact]
        public void ABatchStart_TakesNoOtherVehiclesWeightWithTheSameTare()
        {
            StartOnShippedDatabase();
            var vehicle = new Vehicle { RegNo = "AB 123" };
            vehicle.Write();
            new VehicleWeight { Vehicle = vehicle, TaraWeight = 9000 }.Write();
            var other = new Vehicle { RegNo = "CD 456" };
            other.Write();
            new VehicleWeight { Vehicle = other, TaraWeight = 12400 }.Write();
            var order = new Order();
            order.Department = BOLibrary.CurrentDepartment;
            order.Vehicle = vehicle;
            using (var form = new Form())
            using (var cancel = new Timer { Interval = 200 })
            {
                var editor = new OrderEditorControlEx(order, BOLibrary.CurrentDepartment);
                form.Controls.Add(editor);
                order.Lines[0].S1_Weight = 12400;
                typeof(OrderEditorControlEx).GetField("m_WeightRequestControl", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .SetValue(editor, Find<InputTextBox>(editor, "txtWh2"));
                cancel.Tick += (s, e) => { foreach (Form f in Application.OpenForms) if (f.Modal) { f.DialogResult = DialogResult.Cancel; break; } };
                cancel.Start();
                editor.TakeWeight(new ScaleAquiredData(-1m, "1", "1"));
            }
            Assert.True(order.VehicleWeight.IsNew);
        }

        // Clearing the auto-add lines of a closed laboratory ticket used for samples passes over the assay
        // controls that stand in its panel with the line controls.
        [Fact]
        public void ClearingAutoAddLines_WithAssayControlsInTheScrapList()
        {
            StartOnShippedDatabase();
            Engine.ExecuteCommand(new SqlCommand("INSERT INTO AppSettings (Name, Value, DepartmentID) VALUES ('SpecialType', '" +
                (int)SpecialTypes.Laboratory + "', " + BOLibrary.CurrentDepartment.ID + ")"));
            BOLibrary.AppSettings = null;
            EDLibrary.MakeSamples = true;
            var order = new Order { Status = OrderStatuses.Closed };
            order.Department = new Department();
            order.Department.Read(BOLibrary.CurrentDepartment.ID);
            var product = new Product();
            product.Read(1);
            order.Lines.AddLine(new OrderLine { Product = product });
            using (var form = new Form())
            {
                var lines = new OrderLinesListScrap();
                form.Controls.Add(lines);
                lines.Order = order;
                Control panel = Find<Control>(lines, "listPanel");
                Assert.Contains(panel.Controls.Cast<Control>(), c => c is OrderLineAssayControl);
                int count = panel.Controls.Count;
                lines.ClearAutoAddLinesControls();
                Assert.Equal(count, panel.Controls.Count);
            }
        }

        // In the laboratory application, where each line's assay controls follow its control in the panel, a line
        // added to a laboratory ticket gets its own control and assay controls: on the scrap lines list (laboratory
        // department) and on the ticket's lines list (sunflower department).
        [Fact]
        public void AddingALine_WithAssayControlsInTheList()
        {
            StartOnShippedDatabase();
            EDLibrary.CurrentApplication = TelreTiaApplications.TelreTiaLaboratory;
            foreach (SpecialTypes type in new[] { SpecialTypes.Laboratory, SpecialTypes.SunFlower })
            {
                Engine.ExecuteCommand(new SqlCommand("DELETE FROM AppSettings WHERE Name = 'SpecialType'; INSERT INTO AppSettings (Name, Value, DepartmentID) VALUES ('SpecialType', '" +
                    (int)type + "', " + BOLibrary.CurrentDepartment.ID + ")"));
                BOLibrary.AppSettings = null;
                var order = new Order();
                order.Department = new Department();
                order.Department.Read(BOLibrary.CurrentDepartment.ID);
                using (var form = new Form())
                {
                    Control lines = type == SpecialTypes.Laboratory ? (Control)new OrderLinesListScrap() : new OrderLinesList();
                    form.Controls.Add(lines);
                    lines.GetType().GetProperty("Order").SetValue(lines, order);
                    if (lines is OrderLinesListScrap) ((OrderLinesListScrap)lines).AddNewOrderLine(true);
                    else ((OrderLinesList)lines).AddNewOrderLine(true);
                    Assert.Equal(2, Find<Control>(lines, "listPanel").Controls.OfType<OrderLineAssayControl>().Select(c => c.OrderLine).Distinct().Count());
                }
            }
        }

        // Keep Old in the price structure dialog, shown when a ticket's client brings another structure, keeps the
        // ticket's own structure: the lines list was given the new one, and it put that on the ticket too.
        [Fact]
        public void KeepOldInThePriceStructureDialog_KeepsTheTicketsStructure()
        {
            StartOnShippedDatabase();
            var order = new Order { Status = OrderStatuses.OnHold };
            order.Department = BOLibrary.CurrentDepartment;
            var old = new[] { PricingMethod.Manual, PricingMethod.Standard };
            order.PriceStructure = old;
            using (var form = new Form())
            using (var keepOld = new Timer { Interval = 200 })
            {
                var editor = new OrderEditorControlEx(order, BOLibrary.CurrentDepartment);
                form.Controls.Add(editor);
                // Keep Old closes the dialog with Abort.
                keepOld.Tick += (s, e) => { foreach (Form f in Application.OpenForms) if (f.Modal) { f.DialogResult = DialogResult.Abort; break; } };
                keepOld.Start();
                typeof(OrderEditorControlEx).GetMethod("RefreshPriceStucture", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(editor, null);
            }
            Assert.Equal(old, order.PriceStructure);
        }

        // Cancelling the storage selector opened from a ticket line's inventory label keeps the line's storage.
        [Fact]
        public void CancellingTheStorageSelector_KeepsTheLinesStorage()
        {
            StartOnShippedDatabase();
            Engine.ExecuteCommand(new SqlCommand("UPDATE Products SET InventoryProduct = 1 WHERE ID = 1; INSERT INTO Storages (RefNo, Name, StorageType, CompanyID, ProductID) " +
                "VALUES (7, 'Silo 7', 0, 1, 1), (8, 'Silo 8', 0, 1, 1)"));
            var order = new Order();
            order.Department = BOLibrary.CurrentDepartment;
            var saved = EDLibrary.MainDockManager;
            using (var form = new Form())
            using (var cancel = new Timer { Interval = 200 })
            {
                EDLibrary.MainDockManager = new TelreTia.Common.UIControls.DockManager();
                form.Controls.Add(EDLibrary.MainDockManager);
                try
                {
                    var productBox = ChooseProduct(form, order);
                    var storage = new Storage();
                    storage.Read(2);
                    order.Lines[0].Storage = storage;
                    cancel.Tick += (s, e) => { foreach (Form f in Application.OpenForms) if (f.Modal) { f.DialogResult = DialogResult.Cancel; break; } };
                    cancel.Start();
                    typeof(OrderLineControl).GetMethod("m_InventoryLabel_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(productBox.Parent, new object[] { null, EventArgs.Empty });
                }
                finally { EDLibrary.MainDockManager = saved; }
            }
            Assert.Equal(2, order.Lines[0].Storage.ID);
        }

        // With the unit chosen on the line, a unit picked in the list is the one on its row, where the units' IDs
        // have a gap: the row's position was read as the unit's ID (no unit 3 here, so none was chosen).
        [Fact]
        public void AUnitPickedOnTheLine_IsTheUnitOnItsRow()
        {
            StartOnShippedDatabase();
            Engine.ExecuteCommand(new SqlCommand("SET IDENTITY_INSERT Units ON; INSERT Units (ID, Name, Symbol, Factor, BaseFactor, BaseIndex, Category) " +
                "VALUES (5, N'Pound', N'lb', 0.45359237, 453.59237, 1, 0); SET IDENTITY_INSERT Units OFF"));
            BOLibrary.ChooseUnit = true;
            var order = new Order();
            order.Department = BOLibrary.CurrentDepartment;
            using (var form = new Form())
            {
                ChooseProduct(form, order);
                Find<ComboBox>(form, "cmbChooseUnit").SelectedIndex = 3;
            }
            Assert.Equal("Pound", order.Lines[0].ChosenUnit.Name);
        }

        // A new incoming hazardous waste ticket is marked not classified when no default producer and receiver are
        // set for the computer: reading the missing defaults threw, and the catch skipped the mark.
        [Fact]
        public void AnIncomingHazardousWasteTicket_WithoutDefaultParties_IsMarkedNotClassified()
        {
            StartOnShippedDatabase();
            using (var form = new Form())
            {
                var panel = new OrderHazardousWaste();
                form.Controls.Add(panel);
                panel.Order = new Order { Direction = true };
                Assert.True(Find<CheckBox>(panel, "chkNotClassified").Checked);
            }
        }

        // A new line asked for while the editor of a saved line is open gets its own editor: any open line editor
        // was brought forward instead, so no new line could be started.
        [Fact]
        public void ANewPickerLine_WhileASavedLineIsOpen_GetsItsOwnEditor()
        {
            StartOnShippedDatabase();
            var order = new Order();
            order.Department = BOLibrary.CurrentDepartment;
            order.Lines.AddLine(new OrderLine());
            Assert.True(order.Write());
            var saved = EDLibrary.MainDockManager;
            using (var form = new Form())
            {
                EDLibrary.MainDockManager = new TelreTia.Common.UIControls.DockManager();
                form.Controls.Add(EDLibrary.MainDockManager);
                form.Show();
                var editors = new PickerMainOrderLineEditorCollection();
                try
                {
                    editors.EditOrderLine(order.Lines[0]);
                    editors.AddNewOrderLine();
                    Assert.Equal(2, editors.Count);
                    Assert.True(editors[1].EditedOrderLine.IsNew);
                }
                finally
                {
                    editors.CloseAll();
                    EDLibrary.MainDockManager = saved;
                }
            }
        }

        // The media report of a ticket with five photos puts four on its first page and asks for a second page,
        // which holds the fifth and asks for no more.
        [Fact]
        public void AMediaReportWithFivePhotos_GoesOnTwoPages()
        {
            StartOnShippedDatabase();
            var order = new Order();
            order.Department = BOLibrary.CurrentDepartment;
            var line = new OrderLine();
            order.Lines.AddLine(line);
            for (int i = 1; i <= 5; i++)
                line.Media.AddMedia(new OrderMedia { OrderLine = line, MediaName = "cam" + i + ".jpg", ScaleName = "Scale 1" });
            var viewer = new OrderReceiptViewer { Order = order };
            var printPage = typeof(OrderReceiptViewer).GetMethod("pd_PrintPage", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            var pages = new System.Collections.Generic.List<bool>();
            using (var bitmap = new System.Drawing.Bitmap(827, 1169))
            using (var g = System.Drawing.Graphics.FromImage(bitmap))
                for (int page = 0; page < 3; page++)
                {
                    var e = new System.Drawing.Printing.PrintPageEventArgs(g, new System.Drawing.Rectangle(100, 100, 627, 969),
                        new System.Drawing.Rectangle(0, 0, 827, 1169), new System.Drawing.Printing.PageSettings());
                    printPage.Invoke(viewer, new object[] { null, e });
                    pages.Add(e.HasMorePages);
                    if (!e.HasMorePages) break;
                }
            Assert.Equal(new[] { true, false }, pages);
        }

        // A client who pays by check puts the check flag on the ticket, not the at-the-gate (cash) one.
        [Fact]
        public void AClientWhoPaysByCheck_GetsTheCheckFlagOnTheTicket()
        {
            StartOnShippedDatabase();
            var client = new Client { Name = "Check payer", PayMethod = PayMethod.Check };
            client.Write();
            var order = new Order();
            order.Department = BOLibrary.CurrentDepartment;
            order.Client = client;
            using (var form = new Form())
            {
                var editor = new OrderEditorControlEx(order, BOLibrary.CurrentDepartment);
                form.Controls.Add(editor);
                typeof(OrderEditorControlEx).GetMethod("UpdateStatesOfGeneralButtons", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(editor, new object[] { client });
            }
            Assert.Equal(new[] { false, false, true }, new[] { order.Payment, order.PaymentCard, order.PaymentCheck });
        }

        // The finish writes Closed, and the receipt of a finished ticket is printed from the receipt template,
        // while a ticket still open takes the "-1" template (the print checks FullyCompleted, which is Closed).
        [Theory]
        [InlineData(OrderStatuses.Closed, "finished")]
        [InlineData(OrderStatuses.NewOrder, "open")]
        public void TheReceiptTemplateFollowsTheStatusTheFinishWrites(OrderStatuses status, string printed)
        {
            Engine.ConnectionString = server.NewDatabase("Receipt");
            Engine.ExecuteCommand(new SqlCommand("CREATE TABLE Orders (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, RecordDeleted bit NOT NULL DEFAULT ((0)), Status int NULL)"));
            string folder = Path.Combine(Path.GetTempPath(), "receipt-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Receipt.txt"), ">finished\r\n");
            File.WriteAllText(Path.Combine(folder, "Receipt-1.txt"), ">open\r\n");
            var order = new Order();
            order.Status = status;

            Assert.Equal(printed, new OrderPrint(order).GetTemplate(Path.Combine(folder, "Receipt.txt")).ToString().Trim());
        }

        // The receipt of a ticket whose lines are all deleted is still filled; its order-line block stays empty.
        [Fact]
        public void TheReceiptOfATicketWithoutLines_IsFilled()
        {
            Engine.ConnectionString = server.NewDatabase("ReceiptNoLines");
            Engine.ExecuteCommand(new SqlCommand("CREATE TABLE Orders (ID int IDENTITY(1,1) NOT NULL PRIMARY KEY, RecordDeleted bit NOT NULL DEFAULT ((0)), Status int NULL)"));
            string file = Path.Combine(Path.GetTempPath(), "receipt-" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".txt");
            File.WriteAllText(file, ">Ticket\r\n>L line\r\n>LE\r\n>End\r\n");
            var order = new Order();
            order.Status = OrderStatuses.Closed;

            Assert.Equal("Ticket\n\nEnd", new OrderPrint(order).GetTemplate(file).ToString().Replace("\r\n", "\n").TrimEnd());
        }
    }
}
