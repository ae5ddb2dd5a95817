/*
 * Windows Forms tab that shows the current company's storages as a tree list, with stock figures
 * for plain storages and live weights for scale storages, and opens the editors, stock dialogs and
 * reports for the selected storage. On Load it fills the valuation-method combo from a company
 * setting, builds the tree and subscribes to every socket client in ManagerLibrary.SocketClients.
 * BuildTree rereads all storages and adds them recursively. It computes stock as of now for plain
 * storages, registers scale nodes in m_StoragesOnScale by controller, and sends a weight request.
 * Replies update those scale rows through SocketClient_DataReceived and RefreshUI. Actions that
 * change data rebuild the whole tree afterwards and then reselect a storage by ID or fall back to
 * the root, and closing saves the window size per user and detaches the socket handlers.
 */
#define DEBUG

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Net.Sockets;
using System.Threading;

using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.Editors.Forms;
using TelreTia.Common.Localization;
using TelreTia.Common.UIControls;
using CommonTools;
using TelreTia.Common.AppManagement;

namespace TelreTia.Common.Editors
{
	/// <summary>
	/// Implements IUICustomize. UpdateLanguage replaces the captions, UpdateSecurity rebuilds the
	/// tree, and the MU and price hooks have empty bodies.
	/// </summary>
	public class InventoryDefinition : Content, IUICustomize
	{
		private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        public System.Windows.Forms.ToolStrip tsMenu;
		public System.Windows.Forms.ToolStripButton tsbAdd;
		public System.Windows.Forms.ToolStripButton tsbModify;
		public System.Windows.Forms.ToolStripButton tsbDelete;
		protected System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		protected System.Windows.Forms.ToolStripDropDownButton tsdFilter;
		protected System.Windows.Forms.ToolStripMenuItem tsmFilterVisible;
		protected System.Windows.Forms.ToolStripMenuItem tsmFilterClear;
		public System.Windows.Forms.ToolStripButton tsbFind;
		private System.Windows.Forms.ToolStripSeparator tssScheduler;
		public System.Windows.Forms.ToolStripButton tsbSelect;
		protected System.Windows.Forms.StatusStrip ss;
		protected System.Windows.Forms.ToolStripStatusLabel tslTotal;
		private System.Windows.Forms.ToolStripStatusLabel tslQuickSearch;
		private System.Windows.Forms.ToolStripProgressBar tspb;
		/// <summary>
		/// Tree list with one row per storage under a single root row. Each storage row carries its
		/// Storage in Tag, and the root row's Tag is null, which the handlers use to tell it apart.
		/// </summary>
		private CommonTools.TreeListView tvl;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel pnlFilter;
		private System.Windows.Forms.GroupBox grbFilter;
        /// <summary>
        /// Top-level storages (no parent StorageID) read by BuildTree, in RefNo order.
        /// </summary>
        private GenericCollection m_StoragesRoot = null;
        /// <summary>
        /// Every storage that has a parent, read once per BuildTree and scanned in full by each
        /// AddChildNodes call.
        /// </summary>
        private GenericCollection m_StoragesChilds = null;
        /// <summary>
        /// Recreated empty by each BuildTree and filled by StorageToNode and StorageOnScaleToNode
        /// as nodes are added.
        /// </summary>
        private GenericCollection m_AvailableStorages = null;
        /// <summary>
        /// Mirrors tsmFilterVisible.Checked and decides whether pnlFilter is 40 or 0 pixels high.
        /// </summary>
        private bool m_FilterVisible = false;
        protected System.Windows.Forms.CheckBox chkShowDeleted;
        private System.Windows.Forms.ToolStripDropDownButton tsdInventory;
        private System.Windows.Forms.ToolStripMenuItem tsmInventoryInitialize;
        private System.Windows.Forms.ToolStripMenuItem tsmInventoryNew;
		private System.Windows.Forms.ToolStripButton tsbAdjustment;
        private System.Windows.Forms.ToolStripButton tsbTransfer;
        private System.Windows.Forms.ToolStripButton tsbProcess;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsdReports;
        private int m_SiloCount = 0;
        /// <summary>
        /// Builds a grouped number format with DefaultUnitDecimals fixed decimals. With 3 decimals
        /// it gives "###,###,##0.000", so 1234.5 shows as "1,234.500" using the current culture's
        /// separators.
        /// </summary>
        private string m_WeightsFormat = "###,###,##0." + new string(Convert.ToChar("0"), EDLibrary.DefaultUnitDecimals);
        /// <summary>
        /// Maps a scale storage's Controller string to its tree node, so a socket reply can find
        /// the row to update. BuildTree replaces it on every rebuild.
        /// </summary>
        private Dictionary<string, Node> m_StoragesOnScale = new Dictionary<string, Node>();
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        /// <summary>
        /// Valuation-method combo inside the Inventory drop-down. Its selected index is the value
        /// stored in the company setting "InventoryType".
        /// </summary>
        private System.Windows.Forms.ToolStripComboBox tscInventoryType;
        private System.Windows.Forms.RadioButton rbStockOnDate;
        private System.Windows.Forms.RadioButton rbCurrentStock;
        /// <summary>
        /// dateTo supplies the day and timeTo the hour and minute of the report moment. Both are
        /// enabled only while rbStockOnDate is checked.
        /// </summary>
        private System.Windows.Forms.DateTimePicker timeTo;
        private System.Windows.Forms.DateTimePicker dateTo;
        private System.Windows.Forms.ToolStripButton tsbOverview;
        private System.Windows.Forms.ToolStripMenuItem btnDocumentDate;
        private ToolStripButton tsbAutoAdd;
        private System.ComponentModel.IContainer components = null;

        #region Constructor

        /// <summary>
        /// Only creates the controls. Data is loaded in the Load event, once the controls exist.
        /// </summary>
        public InventoryDefinition()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region IUICustomize Members

        public event MessageEventHandler ShowMessage;

        /// <summary>
        /// Replaces the designer's captions with localized resource strings. Load calls it after
        /// BuildTree, and it touches only control and column texts, not node cells.
        /// </summary>
        public void UpdateLanguage()
        {
            this.Text = base.TabText = Properties.Resources.Inventory;
            tsbAdd.Text = Properties.Resources.Add;
            tsbModify.Text = Properties.Resources.Modify;
            tsbDelete.Text = Properties.Resources.Delete;
            tsbFind.Text = Properties.Resources.Find;
            tsdFilter.Text = Properties.Resources.Filter;
            tsmFilterVisible.Text = Properties.Resources.Visible;
            tsmFilterClear.Text = Properties.Resources.ClearFilter;
            tsdInventory.Text = Properties.Resources.Inventory;
            tsmInventoryInitialize.Text = Properties.Resources.InitializeInventory;
            tsmInventoryNew.Text = Properties.Resources.InventoryCheck;
            tsbAdjustment.Text = Properties.Resources.Adjustment;
            tsbTransfer.Text = Properties.Resources.Transfer;
            tsbProcess.Text = Properties.Resources.Process;
            chkShowDeleted.Text = Properties.Resources.ShowDeleted;
            rbCurrentStock.Text = Properties.Resources.ShowCurrentStock;
            rbStockOnDate.Text = Properties.Resources.ShowStockOnDate;
            tsbAutoAdd.Text = Common.Editors.Properties.Resources.AddProducts;

            // tsdReports gets the storage-overview caption and tsbOverview the total caption,
            // matching ShowInventoryOverview and ShowInventoryTotal, which their click handlers
            // call.
            tsdReports.Text = Properties.Resources.StorageOverview;
            tsbOverview.Text = Properties.Resources.Total;
            
            // Column 0 holds the storage name and has no caption. Columns 1 to 7 line up with the
            // node cells filled in StorageToNode.
            tvl.Columns[1].Caption = Properties.Resources.Product;
            tvl.Columns[2].Caption = Properties.Resources.InventoryAmount;
            tvl.Columns[3].Caption = Properties.Resources.InventoryDate;
            tvl.Columns[4].Caption = Properties.Resources.In;
            tvl.Columns[5].Caption = Properties.Resources.Out;
            tvl.Columns[6].Caption = Properties.Resources.StorageQuantity;
            tvl.Columns[7].Caption = Properties.Resources.Unit;
        }

        public void UpdateMU()
        {
        }

        public void UpdatePrices()
        {
        }

        /// <summary>
        /// A rebuild checks IsValidOnDepartment again against the current department and disables
        /// Modify and Delete until the next selection.
        /// </summary>
        public void UpdateSecurity()
        {
            BuildTree();
        }

        #endregion IUICustomize Members

        #region Crud
        /// <summary>
        /// The combo is filled before the tree is built, and sockets are subscribed last, after
        /// BuildTree has already sent the first weight request when scale nodes exist.
        /// </summary>
        private void InventoryDefinition_Load(object sender, EventArgs e)
        {
            SetInventoryType();
            BuildTree();
            // Nodes[0] is the "Storages" root, which BuildTree adds before anything else.
            tvl.SelectNode(tvl.Nodes[0]);

            UpdateLanguage();

            // Growing and shrinking the width by one pixel raises a resize and layout pass without
            // changing the final size.
            this.Width += 1;
            this.Width -= 1;

            // The filter panel is hidden by zero height. tsmFilterVisible toggles it between 0 and
            // 40.
            pnlFilter.Height = 0;
            // The chained assignment gives both pickers today at midnight, so the default report
            // moment in tsdReports_Click is the start of today at 00:00.
            timeTo.Value = dateTo.Value = System.DateTime.Now.Date;

            // Adds one DataReceived handler per socket client. FormClosing removes it again.
            InitializeSockets();
        }

        /// <summary>
        /// Called once from Load. Items.Add appends, so a second call would list each method twice.
        /// </summary>
        private void SetInventoryType()
        {
            // The selected index is what gets persisted, so the order FIFO, LIFO, Average must
            // stay as it is.
            tscInventoryType.Items.Add(InventoryTypes.FIFO);
            tscInventoryType.Items.Add(InventoryTypes.LIFO);
            tscInventoryType.Items.Add(InventoryTypes.Average);
            // Assigning SelectedIndex raises SelectedIndexChanged, which writes the same value
            // back to the setting. A missing setting defaults to index 0.
            tscInventoryType.SelectedIndex = Convert.ToInt32(DBAccess.GetAppSetting("InventoryType", 0, BOLibrary.CurrentCompany, null, null).Value);
            // The valuation method can only be changed while the company has no undeleted
            // StorageHistory rows, or when a debugger is attached. The non-short-circuit | runs
            // the query in both cases.
            tscInventoryType.Enabled = Debugger.IsAttached | !Engine.Exists("StorageHistory", "RecordDeleted = 0 AND StorageID IN (SELECT ID FROM Storages WHERE CompanyID = " + BOLibrary.CurrentCompany.ID.ToString() + ")");
        }

		/// <summary>
		/// Saves the window size and detaches the socket handlers. Any exception is swallowed, and
		/// e.Cancel is never set here, so the close always goes ahead.
		/// </summary>
		private void InventoryDefinition_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				// The setting is scoped to the current user, with no company. A new record gets
				// its User and Name set before the first write.
				AppSetting appSetting = DBAccess.GetAppSetting("SS_Inventory", string.Empty, null, null, EDLibrary.CurrentUser);
				if (appSetting.IsNew)
				{
					appSetting.User = EDLibrary.CurrentUser;
					appSetting.Name = "SS_Inventory";
				}
				// The size is saved per user under "SS_Inventory" as "width,height".
				appSetting.Value = this.Size.Width.ToString() + "," + this.Size.Height.ToString();
				appSetting.Write();

                // Handlers are removed so a closed form stops receiving scale data. The new
                // delegate compares equal to the one added in InitializeSockets.
                foreach (SocketClient client in ManagerLibrary.SocketClients.Values) client.DataReceived -= new SocketMessageEventHandler(SocketClient_DataReceived);
			}
			catch {}
		}
		
        /// <summary>
        /// Discards the whole tree and recreates it from the database. It resets the per-build
        /// state, reads the root and child storages, adds each visible root with its subtree, shows
        /// the storage total, and requests weights. Any exception is shown in a message box, and
        /// the finally block restores the cursor.
        /// </summary>
        private void BuildTree()
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                // Clearing drops every node, including the old root, so handlers restore a
                // selection by storage ID after calling this method.
                tvl.Nodes.Clear();

                // Counts only Storage and Scale nodes, not groups. It feeds the status bar total.
                m_SiloCount = 0;
                
                // A fresh dictionary on every rebuild keeps controller keys from the previous tree
                // out of the Add below.
                m_StoragesOnScale = new Dictionary<string, Node>();

                // The root row gets a caption and an icon but no Tag.
                Node nodeChildRoot = new Node();
                nodeChildRoot[0] = Common.Editors.Properties.Resources.Storages;
                nodeChildRoot.ImageId = (int)TreeImages.Branch;
                tvl.Nodes.Add(nodeChildRoot);

                m_StoragesRoot = new GenericCollection("Storages");
                // Roots have no parent StorageID and children have one. Both queries are limited
                // to the current company and, unless deleted items are shown, to undeleted rows.
                m_StoragesRoot.Criteria = "StorageID IS NULL AND CompanyID = " + BOLibrary.CurrentCompany.ID;
                if (!chkShowDeleted.Checked) m_StoragesRoot.Criteria += " AND RecordDeleted = 0";
                // RefNo ordering of both collections fixes the sibling order in the tree.
                m_StoragesRoot.OrderBy = "RefNo";
                m_StoragesRoot.ReadCollection();

                m_StoragesChilds = new GenericCollection("Storages");
                m_StoragesChilds.Criteria = "NOT StorageID IS NULL AND CompanyID = " + BOLibrary.CurrentCompany.ID;
                if (!chkShowDeleted.Checked) m_StoragesChilds.Criteria += " AND RecordDeleted = 0";
                m_StoragesChilds.OrderBy = "RefNo";
                m_StoragesChilds.ReadCollection();
                
                // Only StorageToNode and StorageOnScaleToNode add to this collection, so group
                // storages never end up in it.
                m_AvailableStorages = new GenericCollection("Storages");
                for (int i = 0; i < m_StoragesRoot.Count; i++)
                {
                    // Rows are walked by index to keep RefNo order, and each Storage is fetched
                    // from the collection by its "k"+ID key.
                    Storage storage = m_StoragesRoot["k" + m_StoragesRoot.TableValue.Rows[i]["ID"]?.ToString()] as Storage;
                    if (storage.IsValidOnDepartment(BOLibrary.CurrentDepartment))
                    {
                        Node nodeChild = new Node();
                        nodeChild[0] = storage.ToString();
                        // The storage type picks how the row is filled. Storage computes stock,
                        // Scale registers the row for live weights, and any other type is shown as
                        // a group with only an icon.
                        if (storage.StorageType == StorageTypes.Storage)
                            this.StorageToNode(nodeChild, storage);
                        else if (storage.StorageType == StorageTypes.Scale)
                            this.StorageOnScaleToNode(nodeChild, storage);
                        else
                            nodeChild.ImageId = (int)TreeImages.GroupLight;
                        // The deleted icon overrides the type icon set above.
                        if (storage.IsDeleted) nodeChild.ImageId = (int)TreeImages.Deleted;
                        // Tag must be set before AddChildNodes, which compares each child's
                        // ParentStorage.ID with this Tag.
                        nodeChild.Tag = storage;
                        nodeChildRoot.Nodes.Add(nodeChild);
                        this.AddChildNodes(nodeChild);
                    }
                }

                // Expands every level so the full hierarchy shows. The plus/minus glyphs are
                // turned off in the designer.
                nodeChildRoot.ExpandAll();
                
                tvl.RecalcLayout();

                // Shows the count followed by the lower-cased Storages resource. For example,
                // three Storage nodes and one Scale node give a count of 4.
                tslTotal.Text = Common.Editors.Properties.Resources.Total + ": " + m_SiloCount.ToString() + " " + Common.Editors.Properties.Resources.Storages.ToLower(); 
                // Modify and Delete stay disabled until tvl_AfterSelect runs for the next
                // selection.
                tsbDelete.Enabled = tsbModify.Enabled = false;

                // Weights are requested only when scale nodes exist. Replies arrive through
                // SocketClient_DataReceived.
                if (m_StoragesOnScale.Count > 0) RequestWeights();
            }
            catch (Exception e)
            {
                // The full exception text is shown, stack trace included. Nodes added before the
                // failure stay in the tree.
                MessageBox.Show(e.ToString(), Common.Editors.Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Attaches the children of parentNode depth-first, in RefNo order, recursing until a
        /// storage has no matching children. parentNode.Tag must hold a Storage, because its ID is
        /// read for every child row.
        /// </summary>
        private void AddChildNodes(Node parentNode)
        {
            for (int i = 0; i < m_StoragesChilds.Count; i++)
            {
                Storage storage = m_StoragesChilds["k" + m_StoragesChilds.TableValue.Rows[i]["ID"]?.ToString()] as Storage;
                // Children are only attached under a node that was itself added. A child of a
                // hidden parent (deleted, or not valid on the current department) never appears,
                // and each call scans the whole child collection.
                if (storage.ParentStorage.ID == (parentNode.Tag as Storage).ID && storage.IsValidOnDepartment(BOLibrary.CurrentDepartment))
                {
                    Node node = new Node();
                    node[0] = storage.ToString();

                    if (storage.StorageType == StorageTypes.Storage)
                        this.StorageToNode(node, storage);
                    else if (storage.StorageType == StorageTypes.Scale)
                        this.StorageOnScaleToNode(node, storage);
                    else
                        node.ImageId = (int)TreeImages.GroupLight;
                    if (storage.IsDeleted) node.ImageId = (int)TreeImages.Deleted;
                    // Set before recursing, for the same reason as in BuildTree.
                    node.Tag = storage;
                    parentNode.Nodes.Add(node);

                    // Recursion adds grandchildren before the next sibling, so the tree keeps the
                    // RefNo order at every level.
                    this.AddChildNodes(node);
                }
            }
        }

        /// <summary>
        /// Stock is always calculated as of now. The stock-on-date option affects only the report,
        /// not the tree.
        /// </summary>
        private void StorageToNode(Node node, Storage storage)
        {
            // Counts the storage and fills columns 1 to 7. With an unsaved product
            // (Product.IsNew), only columns 0 and 1 get text.
            m_SiloCount++;
            
            node[1] = storage.Product.ToString();

            if (!storage.Product.IsNew)
            {
                // Calculate runs before any total is read. The moment passed is the current time.
                StorageInformation storageInformation = new StorageInformation(storage, System.DateTime.Now);
                storageInformation.Calculate();

                // Unit category 0 is shown converted from the default MU into the current MU, and
                // the unit column uses the current MU symbol. Other categories show the raw amount
                // with the product's own unit.
                node[2] = (storage.Product.Unit.Category == 0) ? BOLibrary.WeightFromDefaultMU(storageInformation.InventoryAmount).ToString(m_WeightsFormat) : storageInformation.InventoryAmount.ToString(m_WeightsFormat);
                node[3] = storageInformation.InventoryDate.ToString(EDLibrary.CustomDateFormat);
                node[4] = (storage.Product.Unit.Category == 0) ? BOLibrary.WeightFromDefaultMU(storageInformation.TotalIn).ToString(m_WeightsFormat) : storageInformation.TotalIn.ToString(m_WeightsFormat);
                node[5] = (storage.Product.Unit.Category == 0) ? BOLibrary.WeightFromDefaultMU(storageInformation.TotalOut).ToString(m_WeightsFormat) : storageInformation.TotalOut.ToString(m_WeightsFormat);
                node[6] = (storage.Product.Unit.Category == 0) ? BOLibrary.WeightFromDefaultMU(storageInformation.Total).ToString(m_WeightsFormat) : storageInformation.Total.ToString(m_WeightsFormat);
                // Column 7 follows the same category rule as the numbers, so the symbol matches
                // the converted or raw amounts beside it.
                node[7] = (storage.Product.Unit.Category == 0) ? BOLibrary.CurrentMU.Symbol : storage.Product.Unit.Symbol;
            }

            // The type icon is set here, and BuildTree or AddChildNodes may still replace it with
            // the deleted icon.
            node.ImageId = (int)TreeImages.DataGrey;

            // Only Storage and Scale nodes are collected into m_AvailableStorages.
            m_AvailableStorages.Add(storage);
        }

        private void StorageOnScaleToNode(Node node, Storage storage)
        {
            // Counts toward the status total like a plain storage, but no StorageInformation is
            // calculated for scale rows.
            m_SiloCount++;

            node[1] = storage.Product.ToString();

            // Without a saved product, a scale row shows only its name and product text, and
            // column 6 still receives weights from replies.
            if (!storage.Product.IsNew)
            {
                // Scale rows show the text "Scale" in the amount column, and live weights go to
                // column 6.
                node[2] = "Scale";
                node[7] = (storage.Product.Unit.Category == 0) ? BOLibrary.CurrentMU.Symbol : storage.Product.Unit.Symbol;
            }

            node.ImageId = (int)TreeImages.ScaleOnline;

            // Tag is set here so that OnSocketEventHandler can read Controller from the node. The
            // caller then sets the same value again.
            node.Tag = storage;

            // The dictionary is keyed by Controller, and Dictionary.Add throws on a duplicate or
            // null key. Two scale storages sharing a controller therefore abort BuildTree, and the
            // catch there shows the error.
            m_StoragesOnScale.Add(storage.Controller, node);
            m_AvailableStorages.Add(storage);
        }

        /// <summary>
        /// Searches below parentNode for the node whose Storage has the same ID, and selects the
        /// first one met in depth-first order. If no node matches, SelectNode is not called.
        /// </summary>
        private void SelectNodeByStorage(Storage storage, Node parentNode)
        {
            // Null or unsaved storages select the root. Otherwise the tree is searched depth-first
            // by ID.
            if (storage == null || storage.IsNew)
            {
                tvl.SelectNode(tvl.Nodes[0]);
            }
            else
            {
                foreach (Node node in parentNode.Nodes)
                {
                    if (node.Tag != null && ((Storage)node.Tag).ID == storage.ID)
                    {
                        tvl.SelectNode(node);
                        return;
                    }
                    else if (node.Nodes.Count > 0)
                        this.SelectNodeByStorage(storage, node);
                }
            }
        }

        /// <summary>
        /// Passes the focused saved storage to Editor.AddNewObject, or a new empty Storage when
        /// none is focused. After the rebuild it reselects that same storage, not the one the
        /// editor may have created.
        /// </summary>
        private void tsbAdd_Click(object sender, EventArgs e)
        {
            Storage currentItem = new Storage();
            Node currentNode = null;
            // The root node has no Tag. With no usable selection a new, empty Storage is passed,
            // and SelectNodeByStorage then falls back to the root because it IsNew.
            if (tvl.FocusedNode != null && tvl.FocusedNode.Tag != null && !((PersistentObject)tvl.FocusedNode.Tag).IsNew)
            {
                currentItem = tvl.FocusedNode.Tag as Storage;
                currentNode = tvl.FocusedNode;
            }

            // Only a default branch exists, so the tree is rebuilt whatever the editor returns.
            switch (Editor.AddNewObject(Editors.StoragesInv, this, currentItem))
            {
                default:
                    this.BuildTree();
                    // Reselects the storage that was focused before adding, or the root when there
                    // was none.
                    this.SelectNodeByStorage(currentItem, tvl.Nodes[0]);
                    break;
            }
        }

		/// <summary>
		/// tvl_DoubleClick also comes here, so the same checks guard the double-click and the
		/// button. The root row and unsaved storages are ignored.
		/// </summary>
		private void tsbModify_Click(object sender, EventArgs e)
		{
			if (tvl.FocusedNode != null && tvl.FocusedNode.Tag != null && !((PersistentObject)tvl.FocusedNode.Tag).IsNew)
			{
				switch(Editor.EditObject(Editors.StoragesInv, tvl.FocusedNode.Tag  as Storage, this))
                {
                    default:
						this.BuildTree();
						this.SelectNodeByStorage(tvl.FocusedNode.Tag as Storage, tvl.Nodes[0]);
						break;
				}
			}
		}
		
		/// <summary>
		/// Works as a toggle. A deleted storage is offered for recovery and written back with
		/// IsDeleted false. A live storage is deleted after a confirmation that warns when stock
		/// remains. Every confirmation defaults to No.
		/// </summary>
		private void tsbDelete_Click(object sender, EventArgs e)
		{
			// The root row has no Tag, so nothing happens there.
			if (tvl.FocusedNode == null || tvl.FocusedNode.Tag == null)
				return;

            if (((Storage)tvl.FocusedNode.Tag).IsDeleted)
            {
                if (MessageBox.Show(Common.Editors.Properties.Resources.AreYouSureYouWantToRecoverThisItem, Common.Editors.Properties.Resources.ConfirmRestore, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    ((Storage)tvl.FocusedNode.Tag).IsDeleted = false;
                    ((Storage)tvl.FocusedNode.Tag).Write();
                }
            }
            else
            {
                // Stock is computed as of now, the same way StorageToNode fills the tree.
                StorageInformation storageInfo = new StorageInformation(tvl.FocusedNode.Tag as Storage, System.DateTime.Now);
                storageInfo.Calculate();
                // Any non-zero total, negative included, adds a stock warning to the confirmation.
                if (storageInfo.Total != 0m)
                {
                    if (MessageBox.Show("This storage has stock!\r\n" + Common.Editors.Properties.Resources.AreYouSureYouWantToDeleteThisItem, Common.Editors.Properties.Resources.ConfirmDelete, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;
                }
                else
                {
                    if (MessageBox.Show(Common.Editors.Properties.Resources.AreYouSureYouWantToDeleteThisItem, Common.Editors.Properties.Resources.ConfirmDelete, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;
                }
                ((Storage)tvl.FocusedNode.Tag).Delete();
            }

            // Every branch reaches this rebuild except a declined delete confirmation, which
            // returns early.
            this.BuildTree();
            // After the rebuild, the deleted item's parent is selected. For a top-level storage
            // the parent is the root, whose null Tag selects the root.
            this.SelectNodeByStorage(tvl.FocusedNode.Parent.Tag as Storage, tvl.Nodes[0]);
		}

		/// <summary>
		/// Takes no search criteria. It reloads the tree with the current Show deleted setting and
		/// selects the root, and OnDocumentDateClosed reuses it.
		/// </summary>
		private void tsbFind_Click(object sender, EventArgs e)
		{
			this.BuildTree();
			tvl.SelectNode(tvl.Nodes[0]);
		}
		
		private void tvl_AfterSelect(object sender, TreeViewEventArgs e)
		{
            // Delete is offered only on leaf nodes. The block below re-enables it on deleted nodes
            // so they can be recovered even when they have children.
            tsbDelete.Enabled = tvl.FocusedNode != null && tvl.FocusedNode.Nodes.Count == 0 && tvl.FocusedNode.Tag != null;
            tsbModify.Enabled = tvl.FocusedNode != null && tvl.FocusedNode.Tag != null;
			// In C#, | binds tighter than &&. Add is enabled on the root node (no Tag) or on any
			// storage whose type is not Storage, so Storage-type nodes never get children from
			// here.
			tsbAdd.Enabled = tvl.FocusedNode != null && tvl.FocusedNode.Tag == null | (tvl.FocusedNode.Tag != null && (tvl.FocusedNode.Tag as Storage).StorageType != StorageTypes.Storage);
            // Adjustment and Process need a plain Storage with a saved product, the same rows that
            // get stock figures in StorageToNode.
            tsbAdjustment.Enabled = tsbProcess.Enabled = tvl.FocusedNode != null && (tvl.FocusedNode.Tag != null && (tvl.FocusedNode.Tag as Storage).StorageType == StorageTypes.Storage && !(tvl.FocusedNode.Tag as Storage).Product.IsNew);
            // Precedence groups this as Tag != null && (Storage | Scale) && product set. Transfer
            // is therefore allowed from both plain and scale storages that have a product.
            tsbTransfer.Enabled = tvl.FocusedNode != null && (tvl.FocusedNode.Tag != null && (tvl.FocusedNode.Tag as Storage).StorageType == StorageTypes.Storage | (tvl.FocusedNode.Tag as Storage).StorageType == StorageTypes.Scale && !(tvl.FocusedNode.Tag as Storage).Product.IsNew);
            // The report, inventory-check and document-date handlers read the focused Tag as a
            // Storage, and these flags keep them off the root and off other storage types.
            tsdReports.Enabled = tsmInventoryNew.Enabled = btnDocumentDate.Enabled = tvl.FocusedNode != null && tvl.FocusedNode.Tag != null && (tvl.FocusedNode.Tag as Storage).StorageType == StorageTypes.Storage;
            // Auto add needs a Custom storage, which becomes the parent of the storages it
            // creates.
            tsbAutoAdd.Enabled = tvl.FocusedNode != null && tvl.FocusedNode.Tag != null && (tvl.FocusedNode.Tag as Storage).StorageType == StorageTypes.Custom;

            // On the root node the cast yields null and the property access throws. The catch
            // restores the plain Delete caption.
            try
            {
                tsbDelete.Text = ((Storage)tvl.FocusedNode.Tag).IsDeleted ? Common.Editors.Properties.Resources.Recover : Common.Editors.Properties.Resources.Delete;
                if (((Storage)tvl.FocusedNode.Tag).IsDeleted) tsbDelete.Enabled = true;
            }
            catch
            {
                tsbDelete.Text = Common.Editors.Properties.Resources.Delete;
            }
		}

		/// <summary>
		/// Passes a null sender and null arguments, which tsbModify_Click does not read.
		/// </summary>
		private void tvl_DoubleClick(object sender, EventArgs e)
		{
			this.tsbModify_Click(null, null);
		}
			
		/// <summary>
		/// The panel starts hidden, because Load sets its height to 0 and m_FilterVisible starts
		/// false. Ctrl+Shift+F raises this handler too.
		/// </summary>
		private void tsmFilterVisible_Click(object sender, EventArgs e)
		{
			m_FilterVisible = tsmFilterVisible.Checked = !m_FilterVisible;
			pnlFilter.Height = m_FilterVisible ? 40 : 0;
		}

		private void tsmFilterClear_Click(object sender, EventArgs e)
		{
            // Unchecking raises CheckedChanged, which rebuilds the tree. If the box was already
            // clear, nothing happens.
            this.chkShowDeleted.Checked = false;
		}

        /// <summary>
        /// Any change rebuilds, because the RecordDeleted condition is part of both storage
        /// queries.
        /// </summary>
        private void chkShowDeleted_CheckedChanged(object sender, EventArgs e)
        {
            this.BuildTree();
        }

        private void tsmInventoryInitialize_Click(object sender, EventArgs e)
        {
        }

        private void tsmInventoryNew_Click(object sender, EventArgs e)
        {
            // These dialogs use the focused node's storage. AfterSelect enables their buttons only
            // for matching storage types.
            InventoryCheck form = new InventoryCheck(tvl.FocusedNode.Tag as Storage);
            if (form.ShowDialog() == DialogResult.OK)
            {
                this.BuildTree();
                this.SelectNodeByStorage(tvl.FocusedNode.Tag as Storage, tvl.Nodes[0]);
            }
        }

		/// <summary>
		/// Modal dialog. The tree is rebuilt and the storage reselected only when the dialog
		/// returns OK, so Cancel keeps the figures on screen.
		/// </summary>
		private void tsbAdjustment_Click(object sender, EventArgs e)
		{
            InventoryAdjustment form = new InventoryAdjustment(tvl.FocusedNode.Tag as Storage);
			if(form.ShowDialog() == DialogResult.OK)
			{
                this.BuildTree();
                this.SelectNodeByStorage(tvl.FocusedNode.Tag as Storage, tvl.Nodes[0]);
			}
		}

        /// <summary>
        /// Transfer is enabled for both Storage and Scale rows, so the dialog can receive either
        /// type.
        /// </summary>
        private void tsbTransfer_Click(object sender, EventArgs e)
        {
            InventoryTransfer form = new InventoryTransfer(tvl.FocusedNode.Tag as Storage);
            if (form.ShowDialog() == DialogResult.OK)
            {
                this.BuildTree();
                this.SelectNodeByStorage(tvl.FocusedNode.Tag as Storage, tvl.Nodes[0]);
            }
        }

        /// <summary>
        /// Same pattern as the other stock dialogs: rebuild and reselect only on OK.
        /// </summary>
        private void tsbProcess_Click(object sender, EventArgs e)
        {
            InventoryProcess form = new InventoryProcess(tvl.FocusedNode.Tag as Storage);
            if (form.ShowDialog() == DialogResult.OK)
            {
                this.BuildTree();
                this.SelectNodeByStorage(tvl.FocusedNode.Tag as Storage, tvl.Nodes[0]);
            }
        }

        /// <summary>
        /// The viewer is shown before it is filled, so its window appears while the report is
        /// built, and Select brings it to the front at the end.
        /// </summary>
        private void tsdReports_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;

            ReportsViewer storageOverviewViewer = new ReportsViewer();
            storageOverviewViewer.Show();

            // With Show current stock selected, the report uses the moment of the click.
            DateTime stockDate = System.DateTime.Now;
            if (rbStockOnDate.Checked)
            {
                // Takes the date part of dateTo plus the hour and minute of timeTo, dropping
                // seconds. A time of 14:35 gives that day at 14:35:00.
                stockDate = dateTo.Value.Date.AddHours(timeTo.Value.Hour).AddMinutes(timeTo.Value.Minute);
            }

            // The focused storage is the report's subject. AfterSelect enables the button only on
            // plain Storage rows.
            storageOverviewViewer.ShowInventoryOverview(tvl.FocusedNode.Tag as Storage, stockDate);

            Cursor = Cursors.Default;
            storageOverviewViewer.Select();
        }

        private void tscInventoryType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same setting key and company scope that SetInventoryType reads, with 0 as the
            // default.
            AppSetting setting = DBAccess.GetAppSetting("InventoryType", 0, BOLibrary.CurrentCompany, null, null);
            // The combo index is stored as text and read back with Convert.ToInt32 in
            // SetInventoryType.
            setting.Value = tscInventoryType.SelectedIndex.ToString();
            setting.Write();

            // Closes the Inventory drop-down once a method is picked.
            tsdInventory.HideDropDown();
        }
        
        /// <summary>
        /// Both radio buttons share this handler. Only rbStockOnDate's state is read, so the
        /// pickers are enabled exactly when stock on date is chosen.
        /// </summary>
        private void StockDateChanged(object sender, EventArgs e)
        {
            dateTo.Enabled = timeTo.Enabled = rbStockOnDate.Checked;
        }


        #endregion Crud

        #region UI

        #region Socket

        void DeInitializeSockets()
        {
            try
            {
                foreach (SocketClient client in ManagerLibrary.SocketClients.Values) client.DataReceived -= client.EventBandler2;
            }
            catch { }
        }

        /// <summary>
        /// Each call adds one more handler per client, so two calls would handle every reply twice.
        /// FormClosing removes one subscription per client.
        /// </summary>
        void InitializeSockets()
        {
            foreach (SocketClient client in ManagerLibrary.SocketClients.Values) client.DataReceived += new SocketMessageEventHandler(SocketClient_DataReceived);
        }

        void SocketClient_DataReceived(object sender, SocketMessageEventArgs e)
        {
            try
            {
                // Every exception from handling a message is swallowed here so none propagates
                // into the socket client.
                OnSocketEventHandler(sender, e);
            }
            catch
            { }
        }

        /// <summary>
        /// Worked example: a reply whose field [1] equals a node's Controller, whose [2] is not
        /// "Disconnected" and whose [3] is "12.5" sets that row's column 6 to "12.500" with three
        /// default decimals and sets Inflight to 12.5.
        /// </summary>
        private void OnSocketEventHandler(object sender, SocketMessageEventArgs e)
        {
            try
            {
                // Every raw message is written to the debug output. The #define DEBUG at the top
                // keeps this call compiled.
                Debug.WriteLine(e.Message);

                string[] reply = e.Message.Split('|');
                // Replies are split on '|' and only messages with exactly 8 fields are handled. Of
                // those fields, [1] is matched against Storage.Controller, [2] is compared with
                // "Disconnected" and [3] is parsed as the weight.
                if (reply.GetUpperBound(0) != 7) return;

                // This loop runs on the thread that raised DataReceived and writes the node cells
                // there. Only the relayout is marshalled to the UI thread by RefreshUI.
                foreach (Node node in m_StoragesOnScale.Values)
                {
                    if ((node.Tag as Storage).Controller == reply[1])
                    {
                        // The weight is parsed with invariant culture, so "1234.5" must use a dot
                        // whatever the user's locale. Parsing happens before the status check, so
                        // field [3] must be numeric even for a disconnected scale. If it is not,
                        // the exception is swallowed and the row keeps its previous text.
                        decimal weight = System.Convert.ToDecimal(reply[3], CultureInfo.InvariantCulture.NumberFormat);
                        node[6] = (reply[2]=="Disconnected") ? "---" : weight.ToString(m_WeightsFormat);
                        (node.Tag as Storage).Inflight = weight;
                        RefreshUI();
                    }
                }
            }
            catch{}
        }

        /// <summary>
        /// Sends "GetScales" with the EOF marker to every socket client and returns without
        /// waiting. Replies are handled later through SocketClient_DataReceived.
        /// </summary>
        private void RequestWeights()
        {
            foreach (SocketClient client in ManagerLibrary.SocketClients.Values)
            {
                client.Send("GetScales" + ManagerLibrary.EOF);
                // Waits 10 ms per client on the calling thread, the UI thread when called from
                // BuildTree.
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// On a socket thread it calls itself again through Invoke. On the UI thread InvokeRequired
        /// is false and only the relayout runs.
        /// </summary>
        private void RefreshUI()
        {
            // DataReceived can be raised on a socket thread, so the relayout is marshalled to the
            // UI thread with a blocking Invoke. Failures such as a form that is already closing
            // are ignored.
            if (!InvokeRequired) tvl.RecalcLayout();
            else
            {
                try
                {
                    RefreshUICallback d = new RefreshUICallback(RefreshUI);
                    Invoke(d);
                }
                catch { }
            }
        }

        /// <summary>
        /// Matches RefreshUI's signature so that it can be passed to Control.Invoke.
        /// </summary>
        private delegate void RefreshUICallback();

        #endregion Socket

        /// <summary>
        /// The total report needs no selection, and AfterSelect never changes this button's state.
        /// </summary>
        private void tsbOverview_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;

            ReportsViewer viewer = new ReportsViewer();
            viewer.Show();
            viewer.ShowInventoryTotal();

            Cursor = Cursors.Default;
            viewer.Select();
        }

        private void btnDocumentDate_Click(object sender, EventArgs e)
        {
            // The StorageInformation is passed without Calculate. The date form is modeless, and
            // closing it rebuilds the tree through OnDocumentDateClosed.
            StorageInformation storageInfo = new StorageInformation(tvl.FocusedNode.Tag as Storage, System.DateTime.Now);
            
            TelreTia.Common.Editors.Forms.InventoryDocumentDate document = new TelreTia.Common.Editors.Forms.InventoryDocumentDate(storageInfo);
            // Each click opens another modeless date form with its own subscription to
            // DocumentDateClosed.
            document.DocumentDateClosed += new EventHandler<EventArgs>(OnDocumentDateClosed);
            document.Show();
        }

        /// <summary>
        /// Reloads the tree and selects the root, whatever happened in the date form.
        /// </summary>
        private void OnDocumentDateClosed(object source, EventArgs e)
        {
            this.tsbFind_Click(null, null);
        }

        /// <summary>
        /// Creates one plain Storage under the focused Custom storage for each qualifying product.
        /// Each new storage gets a zero history row and restriction rows for the other departments,
        /// and then the tree is rebuilt.
        /// </summary>
        private void tsbAutoAdd_Click(object sender, EventArgs e)
        {
            // Button2 makes No the default answer.
            if (MessageBox.Show(Common.Editors.Properties.Resources.DoYouWantAddStorages, Common.Editors.Properties.Resources.Confirm, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;

            GenericCollection productCollection = new GenericCollection("Products");
            // Selects undeleted company products with CalcFormulaID 0 and UnitID 1 or 2 that are
            // not already linked to an undeleted storage with StorageType 0.
            productCollection.Criteria = String.Format("RecordDeleted = 0 AND CompanyID = {0} AND CalcFormulaID = 0 AND UnitID IN (1, 2) AND ID NOT IN ", BOLibrary.CurrentCompany.ID) + "(SELECT ProductID FROM Storages WHERE NOT ProductID IS NULL AND RecordDeleted = 0 AND StorageType = 0)";
            productCollection.ReadCollection();

            try
            {
                Cursor = Cursors.WaitCursor;
                // All storages, history rows and restrictions are written in one transaction. Any
                // failure, including a product RefNo that Convert.ToInt32 rejects, rolls back the
                // whole batch.
                Engine.BeginTransaction();

                // With no qualifying products, the loop does nothing and the empty transaction is
                // still committed and the tree rebuilt.
                foreach (Product product in productCollection)
                {
                    // New storages go under the focused node, which is always a Custom storage
                    // because the button is enabled only there.
                    Storage storage = new Storage()
                    {
                        ParentStorage = tvl.FocusedNode.Tag as Storage,
                        RefNo = Convert.ToInt32(product.RefNo),
                        Name = product.Name,
                        StorageType = StorageTypes.Storage,
                        Company = BOLibrary.CurrentCompany,
                        Product = product
                    };
                    // The storage is written before the history row and the restrictions that
                    // point to it.
                    storage.Write();

                    if (storage.StorageType == StorageTypes.Storage)
                    {
                        StorageHistory history = new StorageHistory();
                        history.DocumentDate = System.DateTime.Now.AddSeconds(1);
                        history.DocumentType = MovementType.None;
                        history.Storage = storage;
                        history.RelatedID = storage.Product.ID;
                        history.RefNo = history.RefNo;
                        history.User = EDLibrary.CurrentUser;
                        // Writes a zero in/out history row for each new storage.
                        history.AmountIn = history.AmountOut = 0m;
                        history.Write();
                    }

                    // Every department except the current one gets a DepartmentStorageRestriction
                    // row for the new storage.
                    foreach (Department department in BOLibrary.CurrentCompany.GetDepartments(null))
                    {
                        if (department.ID != BOLibrary.CurrentDepartment.ID)
                        {
                            DepartmentStorageRestriction restriction = new DepartmentStorageRestriction()
                            {
                                Department = department,
                                Storage = storage
                            };
                            restriction.Write();
                        }
                    }
                }

                // The cursor is reset before the commit, and the catch resets it as well.
                Cursor = Cursors.Default;

                Engine.CommitTransaction();

                // Rebuilt only after the commit, so the tree reads the new rows, then the root is
                // selected.
                this.BuildTree();
                tvl.SelectNode(tvl.Nodes[0]);
            }
            catch (System.Exception ex)
            {
                Cursor = Cursors.Default;
                // Discards every storage, history row and restriction written in this call.
                Engine.RollbackTransaction();
                MessageBox.Show(ex.ToString());
            }
        }

#endregion UI

        #region Windows Form Designer generated code

        /// <summary>
        /// Disposes the designer container, which owns imageList1, and then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout: eight tree columns whose order matches node cells 0 to 7, the
        /// filter panel docked above the tree, the toolbar, the status strip and all event wiring.
        /// Load and UpdateLanguage replace many of the texts set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            CommonTools.TreeListColumn treeListColumn1 = new CommonTools.TreeListColumn("fieldname0", "");
            CommonTools.TreeListColumn treeListColumn2 = new CommonTools.TreeListColumn("fieldname1", "Product");
            CommonTools.TreeListColumn treeListColumn3 = new CommonTools.TreeListColumn("fieldname2", "Inventory amount");
            CommonTools.TreeListColumn treeListColumn4 = new CommonTools.TreeListColumn("fieldname3", "Inventory date");
            CommonTools.TreeListColumn treeListColumn5 = new CommonTools.TreeListColumn("fieldname4", "In");
            CommonTools.TreeListColumn treeListColumn6 = new CommonTools.TreeListColumn("fieldname5", "Out");
            CommonTools.TreeListColumn treeListColumn7 = new CommonTools.TreeListColumn("fieldname6", "Amount");
            CommonTools.TreeListColumn treeListColumn8 = new CommonTools.TreeListColumn("fieldname7", "Unit");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InventoryDefinition));
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.ss = new System.Windows.Forms.StatusStrip();
            this.tslTotal = new System.Windows.Forms.ToolStripStatusLabel();
            this.tslQuickSearch = new System.Windows.Forms.ToolStripStatusLabel();
            this.tspb = new System.Windows.Forms.ToolStripProgressBar();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tvl = new CommonTools.TreeListView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.pnlFilter = new System.Windows.Forms.Panel();
            this.grbFilter = new System.Windows.Forms.GroupBox();
            this.timeTo = new System.Windows.Forms.DateTimePicker();
            this.dateTo = new System.Windows.Forms.DateTimePicker();
            this.rbStockOnDate = new System.Windows.Forms.RadioButton();
            this.rbCurrentStock = new System.Windows.Forms.RadioButton();
            this.chkShowDeleted = new System.Windows.Forms.CheckBox();
            this.tsMenu = new System.Windows.Forms.ToolStrip();
            this.tsbAutoAdd = new System.Windows.Forms.ToolStripButton();
            this.tsbAdd = new System.Windows.Forms.ToolStripButton();
            this.tsbModify = new System.Windows.Forms.ToolStripButton();
            this.tsbDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsdFilter = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmFilterVisible = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmFilterClear = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbFind = new System.Windows.Forms.ToolStripButton();
            this.tssScheduler = new System.Windows.Forms.ToolStripSeparator();
            this.tsdInventory = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmInventoryInitialize = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmInventoryNew = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDocumentDate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tscInventoryType = new System.Windows.Forms.ToolStripComboBox();
            this.tsbAdjustment = new System.Windows.Forms.ToolStripButton();
            this.tsbTransfer = new System.Windows.Forms.ToolStripButton();
            this.tsbProcess = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbSelect = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsdReports = new System.Windows.Forms.ToolStripButton();
            this.tsbOverview = new System.Windows.Forms.ToolStripButton();
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.ss.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tvl)).BeginInit();
            this.pnlFilter.SuspendLayout();
            this.grbFilter.SuspendLayout();
            this.tsMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.ss);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.panel1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.pnlFilter);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(943, 501);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(943, 561);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.tsMenu);
            // 
            // ss
            // 
            this.ss.Dock = System.Windows.Forms.DockStyle.None;
            this.ss.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslTotal,
            this.tslQuickSearch,
            this.tspb});
            this.ss.Location = new System.Drawing.Point(0, 0);
            this.ss.Name = "ss";
            this.ss.Size = new System.Drawing.Size(943, 22);
            this.ss.SizingGrip = false;
            this.ss.TabIndex = 5;
            // 
            // tslTotal
            // 
            this.tslTotal.Name = "tslTotal";
            this.tslTotal.Size = new System.Drawing.Size(84, 17);
            this.tslTotal.Text = "Total: 0 item(s)";
            // 
            // tslQuickSearch
            // 
            this.tslQuickSearch.Name = "tslQuickSearch";
            this.tslQuickSearch.Size = new System.Drawing.Size(844, 17);
            this.tslQuickSearch.Spring = true;
            this.tslQuickSearch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tspb
            // 
            this.tspb.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tspb.AutoSize = false;
            this.tspb.MarqueeAnimationSpeed = 1500;
            this.tspb.Name = "tspb";
            this.tspb.Size = new System.Drawing.Size(46, 16);
            this.tspb.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tvl);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 40);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(943, 461);
            this.panel1.TabIndex = 9;
            // 
            // tvl
            // 
            treeListColumn1.AutoSize = true;
            treeListColumn1.AutoSizeMinSize = 0;
            treeListColumn1.Width = 323;
            treeListColumn2.AutoSizeMinSize = 0;
            treeListColumn2.Width = 251;
            treeListColumn3.AutoSizeMinSize = 0;
            treeListColumn3.CellFormat.BackColor = System.Drawing.Color.PaleGoldenrod;
            treeListColumn3.CellFormat.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            treeListColumn3.HeaderFormat.BackColor = System.Drawing.Color.PaleGoldenrod;
            treeListColumn3.HeaderFormat.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            treeListColumn3.Width = 100;
            treeListColumn4.AutoSizeMinSize = 0;
            treeListColumn4.CellFormat.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            treeListColumn4.HeaderFormat.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            treeListColumn4.Width = 120;
            treeListColumn5.AutoSizeMinSize = 0;
            treeListColumn5.CellFormat.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            treeListColumn5.HeaderFormat.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            treeListColumn5.Width = 60;
            treeListColumn6.AutoSizeMinSize = 0;
            treeListColumn6.CellFormat.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            treeListColumn6.HeaderFormat.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            treeListColumn6.Width = 60;
            treeListColumn7.AutoSizeMinSize = 0;
            treeListColumn7.CellFormat.BackColor = System.Drawing.Color.PaleGreen;
            treeListColumn7.CellFormat.TextAlignment = System.Drawing.ContentAlignment.MiddleRight;
            treeListColumn7.HeaderFormat.BackColor = System.Drawing.Color.PaleGreen;
            treeListColumn7.HeaderFormat.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            treeListColumn7.Width = 100;
            treeListColumn8.AutoSizeMinSize = 0;
            treeListColumn8.CellFormat.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            treeListColumn8.HeaderFormat.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            treeListColumn8.Width = 50;
            this.tvl.Columns.AddRange(new CommonTools.TreeListColumn[] {
            treeListColumn1,
            treeListColumn2,
            treeListColumn3,
            treeListColumn4,
            treeListColumn5,
            treeListColumn6,
            treeListColumn7,
            treeListColumn8});
            this.tvl.ColumnsOptions.HeaderHeight = 25;
            this.tvl.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.tvl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvl.Images = this.imageList1;
            this.tvl.Location = new System.Drawing.Point(0, 0);
            this.tvl.MultiSelect = false;
            this.tvl.Name = "tvl";
            this.tvl.RowOptions.ItemHeight = 20;
            this.tvl.RowOptions.ShowHeader = false;
            this.tvl.Size = new System.Drawing.Size(943, 461);
            this.tvl.TabIndex = 1;
            this.tvl.Text = "label1";
            this.tvl.ViewOptions.Indent = 25;
            this.tvl.ViewOptions.ShowPlusMinus = false;
            this.tvl.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvl_AfterSelect);
            this.tvl.DoubleClick += new System.EventHandler(this.tvl_DoubleClick);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "branch.ico");
            this.imageList1.Images.SetKeyName(1, "cubes_blue.ico");
            this.imageList1.Images.SetKeyName(2, "cube_blue.ico");
            this.imageList1.Images.SetKeyName(3, "Data 0 0.ico");
            this.imageList1.Images.SetKeyName(4, "delete.ico");
            this.imageList1.Images.SetKeyName(5, "Router 3 Progress.ico");
            // 
            // pnlFilter
            // 
            this.pnlFilter.Controls.Add(this.grbFilter);
            this.pnlFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFilter.Location = new System.Drawing.Point(0, 0);
            this.pnlFilter.Name = "pnlFilter";
            this.pnlFilter.Size = new System.Drawing.Size(943, 40);
            this.pnlFilter.TabIndex = 8;
            // 
            // grbFilter
            // 
            this.grbFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grbFilter.Controls.Add(this.timeTo);
            this.grbFilter.Controls.Add(this.dateTo);
            this.grbFilter.Controls.Add(this.rbStockOnDate);
            this.grbFilter.Controls.Add(this.rbCurrentStock);
            this.grbFilter.Controls.Add(this.chkShowDeleted);
            this.grbFilter.Location = new System.Drawing.Point(3, -2);
            this.grbFilter.Name = "grbFilter";
            this.grbFilter.Size = new System.Drawing.Size(937, 35);
            this.grbFilter.TabIndex = 0;
            this.grbFilter.TabStop = false;
            // 
            // timeTo
            // 
            this.timeTo.Checked = false;
            this.timeTo.CustomFormat = "HH:mm";
            this.timeTo.Enabled = false;
            this.timeTo.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.timeTo.Location = new System.Drawing.Point(541, 12);
            this.timeTo.Name = "timeTo";
            this.timeTo.ShowUpDown = true;
            this.timeTo.Size = new System.Drawing.Size(85, 20);
            this.timeTo.TabIndex = 17;
            this.timeTo.Value = new System.DateTime(2008, 5, 29, 0, 0, 0, 0);
            // 
            // dateTo
            // 
            this.dateTo.CustomFormat = "dd/MM/yyyy";
            this.dateTo.Enabled = false;
            this.dateTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTo.Location = new System.Drawing.Point(438, 12);
            this.dateTo.Name = "dateTo";
            this.dateTo.Size = new System.Drawing.Size(97, 20);
            this.dateTo.TabIndex = 16;
            // 
            // rbStockOnDate
            // 
            this.rbStockOnDate.AutoSize = true;
            this.rbStockOnDate.Location = new System.Drawing.Point(298, 12);
            this.rbStockOnDate.Name = "rbStockOnDate";
            this.rbStockOnDate.Size = new System.Drawing.Size(120, 17);
            this.rbStockOnDate.TabIndex = 15;
            this.rbStockOnDate.Text = "Show stock on date";
            this.rbStockOnDate.UseVisualStyleBackColor = true;
            this.rbStockOnDate.CheckedChanged += new System.EventHandler(this.StockDateChanged);
            // 
            // rbCurrentStock
            // 
            this.rbCurrentStock.AutoSize = true;
            this.rbCurrentStock.Checked = true;
            this.rbCurrentStock.Location = new System.Drawing.Point(156, 12);
            this.rbCurrentStock.Name = "rbCurrentStock";
            this.rbCurrentStock.Size = new System.Drawing.Size(117, 17);
            this.rbCurrentStock.TabIndex = 14;
            this.rbCurrentStock.TabStop = true;
            this.rbCurrentStock.Text = "Show current stock";
            this.rbCurrentStock.UseVisualStyleBackColor = true;
            this.rbCurrentStock.CheckedChanged += new System.EventHandler(this.StockDateChanged);
            // 
            // chkShowDeleted
            // 
            this.chkShowDeleted.AutoSize = true;
            this.chkShowDeleted.Location = new System.Drawing.Point(9, 13);
            this.chkShowDeleted.Name = "chkShowDeleted";
            this.chkShowDeleted.Size = new System.Drawing.Size(91, 17);
            this.chkShowDeleted.TabIndex = 13;
            this.chkShowDeleted.TabStop = false;
            this.chkShowDeleted.Text = "Show deleted";
            this.chkShowDeleted.UseVisualStyleBackColor = true;
            this.chkShowDeleted.CheckedChanged += new System.EventHandler(this.chkShowDeleted_CheckedChanged);
            // 
            // tsMenu
            // 
            this.tsMenu.Dock = System.Windows.Forms.DockStyle.None;
            this.tsMenu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAutoAdd,
            this.tsbAdd,
            this.tsbModify,
            this.tsbDelete,
            this.toolStripSeparator3,
            this.tsdFilter,
            this.tsbFind,
            this.tssScheduler,
            this.tsdInventory,
            this.tsbAdjustment,
            this.tsbTransfer,
            this.tsbProcess,
            this.toolStripSeparator1,
            this.tsbSelect,
            this.toolStripSeparator2,
            this.tsdReports,
            this.tsbOverview});
            this.tsMenu.Location = new System.Drawing.Point(3, 0);
            this.tsMenu.Name = "tsMenu";
            this.tsMenu.Size = new System.Drawing.Size(767, 38);
            this.tsMenu.TabIndex = 4;
            // 
            // tsbAutoAdd
            // 
            this.tsbAutoAdd.Enabled = false;
            this.tsbAutoAdd.Image = ((System.Drawing.Image)(resources.GetObject("tsbAutoAdd.Image")));
            this.tsbAutoAdd.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.tsbAutoAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAutoAdd.Name = "tsbAutoAdd";
            this.tsbAutoAdd.Size = new System.Drawing.Size(60, 35);
            this.tsbAutoAdd.Text = "Auto add";
            this.tsbAutoAdd.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.tsbAutoAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbAutoAdd.Click += new System.EventHandler(this.tsbAutoAdd_Click);
            // 
            // tsbAdd
            // 
            this.tsbAdd.Image = ((System.Drawing.Image)(resources.GetObject("tsbAdd.Image")));
            this.tsbAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAdd.Name = "tsbAdd";
            this.tsbAdd.Size = new System.Drawing.Size(33, 35);
            this.tsbAdd.Text = "Add";
            this.tsbAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbAdd.Click += new System.EventHandler(this.tsbAdd_Click);
            // 
            // tsbModify
            // 
            this.tsbModify.Image = ((System.Drawing.Image)(resources.GetObject("tsbModify.Image")));
            this.tsbModify.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbModify.Name = "tsbModify";
            this.tsbModify.Size = new System.Drawing.Size(49, 35);
            this.tsbModify.Text = "Modify";
            this.tsbModify.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbModify.Click += new System.EventHandler(this.tsbModify_Click);
            // 
            // tsbDelete
            // 
            this.tsbDelete.Image = ((System.Drawing.Image)(resources.GetObject("tsbDelete.Image")));
            this.tsbDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDelete.Name = "tsbDelete";
            this.tsbDelete.Size = new System.Drawing.Size(44, 35);
            this.tsbDelete.Text = "Delete";
            this.tsbDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbDelete.Click += new System.EventHandler(this.tsbDelete_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 38);
            // 
            // tsdFilter
            // 
            this.tsdFilter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmFilterVisible,
            this.tsmFilterClear});
            this.tsdFilter.Image = ((System.Drawing.Image)(resources.GetObject("tsdFilter.Image")));
            this.tsdFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsdFilter.Name = "tsdFilter";
            this.tsdFilter.Size = new System.Drawing.Size(46, 35);
            this.tsdFilter.Text = "Filter";
            this.tsdFilter.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // tsmFilterVisible
            // 
            this.tsmFilterVisible.Name = "tsmFilterVisible";
            this.tsmFilterVisible.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.F)));
            this.tsmFilterVisible.Size = new System.Drawing.Size(202, 22);
            this.tsmFilterVisible.Text = "Visible";
            this.tsmFilterVisible.Click += new System.EventHandler(this.tsmFilterVisible_Click);
            // 
            // tsmFilterClear
            // 
            this.tsmFilterClear.Image = ((System.Drawing.Image)(resources.GetObject("tsmFilterClear.Image")));
            this.tsmFilterClear.Name = "tsmFilterClear";
            this.tsmFilterClear.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift) 
            | System.Windows.Forms.Keys.C)));
            this.tsmFilterClear.Size = new System.Drawing.Size(202, 22);
            this.tsmFilterClear.Text = "Clear filter";
            this.tsmFilterClear.Click += new System.EventHandler(this.tsmFilterClear_Click);
            // 
            // tsbFind
            // 
            this.tsbFind.Image = ((System.Drawing.Image)(resources.GetObject("tsbFind.Image")));
            this.tsbFind.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbFind.Name = "tsbFind";
            this.tsbFind.Size = new System.Drawing.Size(34, 35);
            this.tsbFind.Text = "Find";
            this.tsbFind.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbFind.Click += new System.EventHandler(this.tsbFind_Click);
            // 
            // tssScheduler
            // 
            this.tssScheduler.Name = "tssScheduler";
            this.tssScheduler.Size = new System.Drawing.Size(6, 38);
            // 
            // tsdInventory
            // 
            this.tsdInventory.AutoSize = false;
            this.tsdInventory.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmInventoryInitialize,
            this.tsmInventoryNew,
            this.btnDocumentDate,
            this.toolStripSeparator4,
            this.tscInventoryType});
            this.tsdInventory.Image = ((System.Drawing.Image)(resources.GetObject("tsdInventory.Image")));
            this.tsdInventory.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsdInventory.Name = "tsdInventory";
            this.tsdInventory.Size = new System.Drawing.Size(80, 35);
            this.tsdInventory.Text = "Inventory";
            this.tsdInventory.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // tsmInventoryInitialize
            // 
            this.tsmInventoryInitialize.Enabled = false;
            this.tsmInventoryInitialize.Name = "tsmInventoryInitialize";
            this.tsmInventoryInitialize.Size = new System.Drawing.Size(181, 22);
            this.tsmInventoryInitialize.Text = "Initialize";
            this.tsmInventoryInitialize.Click += new System.EventHandler(this.tsmInventoryInitialize_Click);
            // 
            // tsmInventoryNew
            // 
            this.tsmInventoryNew.Name = "tsmInventoryNew";
            this.tsmInventoryNew.Size = new System.Drawing.Size(181, 22);
            this.tsmInventoryNew.Text = "Inventory check";
            this.tsmInventoryNew.Click += new System.EventHandler(this.tsmInventoryNew_Click);
            // 
            // btnDocumentDate
            // 
            this.btnDocumentDate.Enabled = false;
            this.btnDocumentDate.Name = "btnDocumentDate";
            this.btnDocumentDate.Size = new System.Drawing.Size(181, 22);
            this.btnDocumentDate.Text = "Inventory Date";
            this.btnDocumentDate.Click += new System.EventHandler(this.btnDocumentDate_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(178, 6);
            // 
            // tscInventoryType
            // 
            this.tscInventoryType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscInventoryType.Name = "tscInventoryType";
            this.tscInventoryType.Size = new System.Drawing.Size(121, 23);
            this.tscInventoryType.SelectedIndexChanged += new System.EventHandler(this.tscInventoryType_SelectedIndexChanged);
            // 
            // tsbAdjustment
            // 
            this.tsbAdjustment.AutoSize = false;
            this.tsbAdjustment.Enabled = false;
            this.tsbAdjustment.Image = ((System.Drawing.Image)(resources.GetObject("tsbAdjustment.Image")));
            this.tsbAdjustment.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAdjustment.Name = "tsbAdjustment";
            this.tsbAdjustment.Size = new System.Drawing.Size(80, 35);
            this.tsbAdjustment.Text = "Adjustment";
            this.tsbAdjustment.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbAdjustment.Click += new System.EventHandler(this.tsbAdjustment_Click);
            // 
            // tsbTransfer
            // 
            this.tsbTransfer.AutoSize = false;
            this.tsbTransfer.Enabled = false;
            this.tsbTransfer.Image = ((System.Drawing.Image)(resources.GetObject("tsbTransfer.Image")));
            this.tsbTransfer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbTransfer.Name = "tsbTransfer";
            this.tsbTransfer.Size = new System.Drawing.Size(80, 35);
            this.tsbTransfer.Text = "Transfer";
            this.tsbTransfer.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbTransfer.Click += new System.EventHandler(this.tsbTransfer_Click);
            // 
            // tsbProcess
            // 
            this.tsbProcess.AutoSize = false;
            this.tsbProcess.Enabled = false;
            this.tsbProcess.Image = ((System.Drawing.Image)(resources.GetObject("tsbProcess.Image")));
            this.tsbProcess.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbProcess.Name = "tsbProcess";
            this.tsbProcess.Size = new System.Drawing.Size(80, 35);
            this.tsbProcess.Text = "Process";
            this.tsbProcess.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbProcess.Click += new System.EventHandler(this.tsbProcess_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 38);
            this.toolStripSeparator1.Visible = false;
            // 
            // tsbSelect
            // 
            this.tsbSelect.Image = ((System.Drawing.Image)(resources.GetObject("tsbSelect.Image")));
            this.tsbSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSelect.Name = "tsbSelect";
            this.tsbSelect.Size = new System.Drawing.Size(42, 35);
            this.tsbSelect.Text = "Select";
            this.tsbSelect.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbSelect.Visible = false;
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 38);
            // 
            // tsdReports
            // 
            this.tsdReports.AutoSize = false;
            this.tsdReports.Image = ((System.Drawing.Image)(resources.GetObject("tsdReports.Image")));
            this.tsdReports.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsdReports.Name = "tsdReports";
            this.tsdReports.Size = new System.Drawing.Size(80, 35);
            this.tsdReports.Text = "Report";
            this.tsdReports.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsdReports.Click += new System.EventHandler(this.tsdReports_Click);
            // 
            // tsbOverview
            // 
            this.tsbOverview.AutoSize = false;
            this.tsbOverview.Image = global::TelreTia.Common.Editors.Properties.Resources.display;
            this.tsbOverview.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOverview.Name = "tsbOverview";
            this.tsbOverview.Size = new System.Drawing.Size(80, 35);
            this.tsbOverview.Text = "Overview";
            this.tsbOverview.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbOverview.Click += new System.EventHandler(this.tsbOverview_Click);
            // 
            // InventoryDefinition
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(943, 561);
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "InventoryDefinition";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TabText = "InventoryDefinition";
            this.Text = "InventoryDefinition";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.InventoryDefinition_FormClosing);
            this.Load += new System.EventHandler(this.InventoryDefinition_Load);
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.ss.ResumeLayout(false);
            this.ss.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tvl)).EndInit();
            this.pnlFilter.ResumeLayout(false);
            this.grbFilter.ResumeLayout(false);
            this.grbFilter.PerformLayout();
            this.tsMenu.ResumeLayout(false);
            this.tsMenu.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
