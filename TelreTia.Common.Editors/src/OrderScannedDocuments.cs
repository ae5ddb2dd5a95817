/*
 * Lists an order's scanned documents, which are Media table rows tied to the order itself or to
 * its project, vehicle, hauler, seller or customer. Setting Order runs Controller, which calls
 * ClearAndLoad for each type. Each call removes that type's items from listView1 by the Type
 * column, queries Media for the matching RelateID and RelateType, and appends the rows through
 * LoadListView. The constructor first builds the columns, whose positions ClearView, LoadListView
 * and the activation handler rely on. It then reads the SortedScannedDocuments setting and, while
 * that setting is "False", moves prefixed files from the media root into the Scanned Documents
 * subfolder. Activating an item opens its file.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.DDL;
using TelreTia.Common.UIControls;
using DirectShowLib;
using TelreTia.Common.Editors.Properties;

namespace TelreTia.Common.Editors {
    /// <summary>
    /// Provides a User Interface for viewing a the scanned documents for an <see cref="Order"/>.
    /// </summary>
    public class OrderScannedDocuments : UserControl, IUICustomize {
        #region Script
        /// <summary>
        /// Starts as an empty Order so DisableInputControls and the loaders have an object before
        /// the Order property is first assigned.
        /// </summary>
        private Order m_Order = new Order();
        /// <summary>
        /// Read once at construction; every file path built or opened here is this root plus the
        /// Scanned Documents subfolder.
        /// </summary>
        private string m_MediaPath = BOLibrary.MediaPath;
        /// <summary>
        /// Each loader replaces this shared DataSet with its own query result before passing it to
        /// LoadListView.
        /// </summary>
        private DataSet Data = new DataSet();
        private AppSetting SortScannedDocuments = null;

        /// <summary>
        /// Specifies the order whose scanned documents are listed by this editor.
        /// </summary>
        public Order Order {
            get {
                return m_Order;
            }
            set {
                m_Order = value;
                Controller();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OrderScannedDocuments"/> class.
        /// </summary>
        public OrderScannedDocuments() {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            InitializeListView();
            // The setting is read per current department, so the one-time sort below is tracked
            // separately for each department.
            SortScannedDocuments = DBAccess.GetAppSetting("SortedScannedDocuments", false, null, BOLibrary.CurrentDepartment, null);
            SaveAppSetting();
        }

        private void SaveAppSetting() {
            // Only the exact text "False" triggers the sort; afterwards the value is set to "True"
            // and written, so later instances skip it.
            if (SortScannedDocuments.Value == "False") {
                SortScannedDocumentsInMedia();
                SortScannedDocuments.Value = true.ToString();
                SortScannedDocuments.Write();
            }
        }

        /// <summary>
        /// Controls this instance.
        /// </summary>
        private void Controller() {
            // Customer and Project share one case in ClearAndLoad, so both are loaded twice here;
            // each load clears that type first, so no duplicates remain.
            ClearAndLoad("Weighing");
            ClearAndLoad("Project");
            ClearAndLoad("Vehicle");
            ClearAndLoad("Hauler");
            ClearAndLoad("Seller");
            ClearAndLoad("Customer");
        }

        #region Common Functions

        /// <summary>
        /// Clears and reloads the listed scanned documents of the specified type.
        /// </summary>
        public void ClearAndLoad(string type) {
            // Clear the old file if any.
            switch (type) {
                case "Seller":
                    ClearView("Seller");
                    LoadSeller();
                    break;
                case "Hauler":
                    ClearView("Hauler");
                    LoadHauler();
                    break;
                case "Vehicle":
                    ClearView("Vehicle");
                    LoadVehicle();
                    break;
                case "Customer":
                // Either name reloads both customer and project items, which always clears and
                // loads them together.
                case "Project":
                    ClearView("Customer");
                    LoadCustomer();
                    ClearView("Project");
                    LoadProject();
                    break;
                case "Weighing":
                    ClearView("Weighing");
                    LoadTicket();
                    break;
            }
            // Column widths are first fitted to content when there are items, then refitted to
            // header text, so header text is never cut off.
            if (listView1.Items.Count > 0) listView1.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            listView1.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
        }

        /// <summary>
        /// Clear the specified ListView of items
        /// </summary>
        public void ClearView(string type) {
            if (listView1.Items.Count > 0) {
                // The index advances only when the current item is kept; after a removal it steps
                // back by one, or stays at 0, so the item that moved into place is checked. For
                // example, with items X, A, B, where A and B match, i goes 0, 1 (A removed, back
                // to 0), 1 (B removed, back to 0), 1, and the loop ends with only X.
                for (int i = 0; i < listView1.Items.Count; ) {
                    if (listView1.Items.Count > 0) {
                        if (listView1.Items[i].SubItems[2].Text == type) {
                            listView1.Items[i].Remove();
                            if (i != 0) i--;
                            else continue;
                        }
                        else i++;
                    }
                    else break;
                }
            }
        }

        #endregion

        #region Common Data

        /// <summary>
        /// Load all the files in the weighing directory relative to the <see cref="Order"/>.
        /// </summary>
        private void LoadTicket() {
            // An order with ID 0 adds nothing; the query joins each Media row to the order's
            // DepRunningNo as RefNo.
            if (m_Order.ID != 0) {
                Data = Engine.ExtecuteSQLReturnDataset(
                    "SELECT (SELECT DepRunningNo FROM Orders Where ID = RelateID) AS RefNo, RecordCreated AS Date, RelateType AS Type, RelateName AS Name, Media1 AS 'File', Path FROM Media " +
                    "WHERE RecordDeleted = 0 AND RelateID = " + m_Order.ID + " AND RelateType =  'Weighing'");
                LoadListView(Data);
            }
        }

        /// <summary>
        /// Load all the files in the project directory relative to the <see cref="Project"/>.
        /// </summary>
        private void LoadProject() {
            // The loaders below differ only in the table that supplies RefNo, the ID they match
            // and the RelateType literal; each skips the query when that ID is 0.
            if (m_Order.Project.ID != 0) {
                Data = Engine.ExtecuteSQLReturnDataset(
                    "SELECT (SELECT RefNo FROM Projects Where ID = RelateID) AS RefNo, RecordCreated AS Date, RelateType AS Type, RelateName AS Name,  Media1 AS 'File', Path FROM Media " +
                    "WHERE RecordDeleted = 0 AND RelateID = " + m_Order.Project.ID + " AND RelateType =  'Project'");
                LoadListView(Data);
            }
        }

        /// <summary>
        /// Load all the files in the vehicle directory relative to the <see cref="Vehicle"/>.
        /// </summary>
        private void LoadVehicle() {
            if (m_Order.Vehicle.ID != 0) {
                Data = Engine.ExtecuteSQLReturnDataset(
                    "SELECT (SELECT RefNo FROM Vehicles Where ID = RelateID) AS RefNo, RecordCreated AS Date, RelateType AS Type, RelateName AS Name,  Media1 AS 'File', Path FROM Media " +
                    "WHERE RecordDeleted = 0 AND RelateID = " + m_Order.Vehicle.ID + " AND RelateType =  'Vehicle'");
                LoadListView(Data);
            }
        }

        /// <summary>
        /// Load all the files in the hauler directory relative to the <see cref="Hauler"/>.
        /// </summary>
        private void LoadHauler() {
            if (m_Order.Haulier.ID != 0) {
                // Haulers are looked up in the Clients table by the order's Haulier ID, and their
                // Media rows carry RelateType 'Hauler'.
                Data = Engine.ExtecuteSQLReturnDataset(
                    "SELECT (SELECT RefNo FROM Clients Where ID = RelateID) AS RefNo, RecordCreated AS Date, RelateType AS Type, RelateName AS Name,  Media1 AS 'File', Path FROM Media " +
                    "WHERE RecordDeleted = 0 AND RelateID = " + m_Order.Haulier.ID + " AND RelateType =  'Hauler'");
                LoadListView(Data);
            }
        }
        /// <summary>
        /// Load all the files in the seller directory relative to the <see cref="Seller"/>.
        /// </summary>
        private void LoadSeller() {
            if (m_Order.Supplier.ID != 0) {
                Data = Engine.ExtecuteSQLReturnDataset(
                    "SELECT (SELECT RefNo FROM Clients Where ID = RelateID) AS RefNo, RecordCreated AS Date, RelateType AS Type, RelateName AS Name,  Media1 AS 'File', Path FROM Media " +
                    "WHERE RecordDeleted = 0 AND RelateID = " + m_Order.Supplier.ID + " AND RelateType =  'Seller'");
                LoadListView(Data);
            }
        }

        /// <summary>
        /// Load all the files in the customer directory relative to the <see cref="Order"/>
        /// </summary>
        private void LoadCustomer() {
            if (m_Order.Client.ID != 0) {
                Data = Engine.ExtecuteSQLReturnDataset(
                    "SELECT (SELECT RefNo FROM Clients Where ID = RelateID) AS RefNo, RecordCreated AS Date, RelateType AS Type, RelateName AS Name,  Media1 AS 'File', Path FROM Media " +
                    "WHERE RecordDeleted = 0 AND RelateID = " + m_Order.Client.ID + " AND RelateType =  'Customer'");
                LoadListView(Data);
            }
        }

        #endregion

        #region ListView Setup

        /// <summary>
        /// The ordinal order must match both the SELECT column order in the loaders and the list
        /// columns, since LoadListView indexes rows by these ordinals and ClearView reads
        /// SubItems[2] as Type.
        /// </summary>
        private enum Columns { RefNo, Date, Type, Name, File, Path }

        /// <summary>
        /// Initialize the <see cref="ListView"/> columns
        /// </summary>
        private void InitializeListView() {
            listView1.Columns.Add(Enum.GetName(typeof(Columns), Columns.RefNo), 50, HorizontalAlignment.Left);
            listView1.Columns.Add(Enum.GetName(typeof(Columns), Columns.Date), 50, HorizontalAlignment.Left);
            listView1.Columns.Add(Enum.GetName(typeof(Columns), Columns.Type), 125, HorizontalAlignment.Left);
            listView1.Columns.Add(Enum.GetName(typeof(Columns), Columns.Name), 75, HorizontalAlignment.Left);
            listView1.Columns.Add(Enum.GetName(typeof(Columns), Columns.File), 175, HorizontalAlignment.Left);
            // A width of -2 makes the last column size itself to its header text.
            listView1.Columns.Add(Enum.GetName(typeof(Columns), Columns.Path), -2, HorizontalAlignment.Left);
        }

        /// <summary>
        /// Populate the <see cref="ListView"/>.
        /// </summary>
        private void LoadListView(DataSet Data) {
            foreach (DataRow row in Data.Tables[0].Rows) {
                // The Date field is parsed through its text form, so a null or unparsable
                // RecordCreated throws here and stops the remaining rows from loading.
                DateTime date = DateTime.Parse(row[Enum.GetName(typeof(Columns), Columns.Date)].ToString());
                // The displayed path is rebuilt from the media root and the File name; the row's
                // own Path field is not used.
                string Path = m_MediaPath + "\\Scanned Documents\\" + row[(int)Columns.File].ToString();
                ListViewItem lvItem = new ListViewItem(
                    new string[]{
                        row[(int)Columns.RefNo].ToString(),
                        date.ToString("MM/dd/yyyy HH:mm tt"),
                        row[(int)Columns.Type].ToString(),
                        row[(int)Columns.Name].ToString(),
                        row[(int)Columns.File].ToString(),
                        Path
                    });
                listView1.Items.Add(lvItem);
            }
        }

        #endregion

        #endregion

        #region IUICustomize Members

        public event MessageEventHandler ShowMessage;

        /// <summary>
        /// Updates this instance language.
        /// </summary>
        public void UpdateLanguage() {

        }

        /// <summary>
        /// Updates this instance measurement unit.
        /// </summary>
        public void UpdateMU() {

        }

        /// <summary>
        /// Updates the prices.
        /// </summary>
        public void UpdatePrices() {

        }

        /// <summary>
        /// Updates the security.
        /// </summary>
        public void UpdateSecurity() {

        }

        #endregion

        /// <summary>
        /// The list stays enabled only when input is not disabled and the current order reports
        /// IsValidToClose.
        /// </summary>
        internal void DisableInputControls(bool disabled) { listView1.Enabled = !disabled && Order != null && Order.IsValidToClose; }

        private void listView1_ItemActivate(object sender, EventArgs e) {
            // Get the selected item
            int SelItem = listView1.SelectedIndices[0];
            // SubItems[4] is the File column, and the full path is rebuilt from it the same way
            // LoadListView does; with MultiSelect off, only one item can be selected.
            string Path = listView1.Items[SelItem].SubItems[4].Text;

            // Open the File
            Process.Start(m_MediaPath + "\\Scanned Documents\\" + Path);
        }
        #region " *** Sort Scanned Documents ***"
        /// <summary>
        /// Only files directly in the media root are examined; subfolders, including the monthly
        /// scan folders, are not searched.
        /// </summary>
        private void SortScannedDocumentsInMedia() {
            try {
                if (!Directory.Exists(m_MediaPath + "\\Scanned Documents\\"))
                    Directory.CreateDirectory(m_MediaPath + "\\Scanned Documents\\");
                DirectoryInfo DI = new DirectoryInfo(m_MediaPath);
                string oFilesPath = m_MediaPath + "\\Scanned Documents\\";
                foreach (FileInfo oFileInfo in DI.GetFiles()) {
                    // The match tests whether the name contains the text, not whether it starts
                    // with it, so any name that includes one of these six prefixes is moved.
                    if (oFileInfo.Name.Contains("Customer_") || oFileInfo.Name.Contains("Seller_") || oFileInfo.Name.Contains("Hauler_") || oFileInfo.Name.Contains("Vehicle_") || oFileInfo.Name.Contains("Ticket_") || oFileInfo.Name.Contains("Project_")) {
                        // The target string ends up with two backslashes before the name; if
                        // MoveTo throws, for example because a file of that name already exists,
                        // the loop stops and the remaining files stay in place.
                        oFileInfo.MoveTo(oFilesPath + "\\" + oFileInfo.Name);
                    }
                }
            }
            catch (Exception err) {
                // The exception is only shown, and SaveAppSetting still marks the setting "True"
                // afterwards, so the sort is not retried automatically.
                MessageBox.Show(err.ToString(), "Exception while Sorting", MessageBoxButtons.OKCancel, MessageBoxIcon.Stop);
            }
        }
        #endregion

        #region Component Designer generated code

        private ToolStrip toolStrip1;
        private Label label1;
        private ListView listView1;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.toolStrip1 = new ToolStrip();
            this.label1 = new Label();
            this.listView1 = new ListView();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = SystemColors.GradientActiveCaption;
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = ToolStripRenderMode.Professional;
            this.toolStrip1.RightToLeft = RightToLeft.Yes;
            this.toolStrip1.Size = new Size(250, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = SystemColors.GradientActiveCaption;
            this.label1.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
            this.label1.Location = new Point(2, 3);
            this.label1.Name = "label1";
            this.label1.Size = new Size(150, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Scanned Documents";
            // 
            // listView1
            // 
            this.listView1.Activation = ItemActivation.TwoClick;
            this.listView1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.listView1.BackColor = SystemColors.Window;
            this.listView1.HideSelection = false;
            this.listView1.Location = new Point(0, 22);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new Size(250, 128);
            this.listView1.TabIndex = 2;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = View.Details;
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.Sorting = SortOrder.Descending;
            this.listView1.ItemActivate += new EventHandler(this.listView1_ItemActivate);
            // 
            // OrderScannedDocuments
            // 
            this.BorderStyle = BorderStyle.FixedSingle;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "OrderScannedDocuments";
            this.Size = new Size(250, 150);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
