/*
 * A WinForms user control that shows the supplier project of an Order and lets the user change it.
 * Setting Order checks the current project, limits the project picker to the supplier's projects,
 * fills the read-only fields and decides whether the control is enabled. Picking a project runs
 * ProjectChanged, which applies the project type's reaction, refreshes the fields and raises
 * ObjectChanged. A context menu on the header label and toolbar offers project actions and media
 * attachments tied to the project record. The handlers, except the context-menu one, read m_Order
 * without a null check, so Order must be set first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.UIControls;

namespace TelreTia.Common.Editors
{
    #region class OrderProjectSupplier
    public class OrderProjectSupplier : UserControl, IUICustomize
    {
        #region Private
        /// <summary>
        /// The order being edited. It is assigned only through the Order setter, and every handler
        /// reads the project from m_Order.SupplierProject.
        /// </summary>
        private Order m_Order = null;
        /// <summary>
        /// Created on the first Info click and reused after that; its Project is reassigned on each
        /// click.
        /// </summary>
        private OrderExtraInfo m_OrderExtraInfo = null;
        #endregion

        #region Constructor
        public OrderProjectSupplier()
        {
            InitializeComponent();
        }
        #endregion

        #region Public
        /// <summary>
        /// Raised with null EventArgs after a project has been chosen and the fields refreshed.
        /// </summary>
        public event EventHandler ObjectChanged;

        public Order Order
        {
            set
            {
                m_Order = value;

                // Unhooked so that clearing or loading the selector below does not re-enter
                // ProjectChanged while the order is being loaded. It is re-attached after
                // ObjectToControl, and removing it first also stops repeated sets from subscribing
                // twice.
                projectQuickSelector.SelectedObjectChanged -= ProjectChanged;

                // Only pending orders are checked. A project that is not valid on the order's
                // department gets one of two warnings, expired (with its ValidToDate as
                // dd/MM/yyyy) or wrong department, and is then cleared from the order and the
                // selector.
                if (m_Order.Status == OrderStatuses.Pending
                    && !m_Order.SupplierProject.IsValidOnDepartment(m_Order.Department))
                {
                    if (!m_Order.SupplierProject.IsValidOnDate())
                        MessageBox.Show(m_Order.SupplierProject + " - " + Properties.Resources.IsNoLongerValid + " (" + m_Order.SupplierProject.ValidToDate.ToString("dd/MM/yyyy") + ")",
                            Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else
                        MessageBox.Show(m_Order.SupplierProject + " - " + Properties.Resources.InvalidSelectionOnDepartment,
                            Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    m_Order.SupplierProject = null;
                    projectQuickSelector.SelectedObject = null;
                }

                // Limits the picker to projects of this supplier or of no client, with no parent
                // ProjectID. For supplier ID 42 the criteria reads ((ClientID = 42 OR ClientID IS
                // NULL) AND ProjectID IS NULL).
                projectQuickSelector.Criteria = "((ClientID = " + m_Order.Supplier.ID.ToString() + " OR ClientID IS NULL) AND ProjectID IS NULL)";
                ObjectToControl();
                projectQuickSelector.SelectedObjectChanged += ProjectChanged;

                // DisableSupplier sets the base state. The weighing-type check that follows can
                // only turn the control off, never back on.
                this.Enabled = !m_Order.ProjectType.DisableSupplier;
                if (EDLibrary.UseWeighingType && m_Order.ProjectType.IsNew)
                    this.Enabled = false;
            }
            get { return m_Order; }
        }

        /// <summary>
        /// Copies the order's project into the selector and the read-only text boxes. The Info
        /// button shows only when OrderedQuantity is above zero, so 0 hides it and 5 shows it.
        /// </summary>
        private void ObjectToControl()
        {
            projectQuickSelector.SelectedObject = m_Order.SupplierProject;
            txtProjectName.Text = m_Order.SupplierProject.Name;
            txtProjectAddress1.Text = m_Order.SupplierProject.Address1;
            txtProjectAddress2.Text = m_Order.SupplierProject.Address2;
            txtProjectOrderTxt.Text = m_Order.SupplierProject.OrderTxt;
            tsbExtraInfo.Visible = (m_Order.SupplierProject.OrderedQuantity > 0);
        }

        private void ControlToObject()
        {
        }
        #endregion

        #region Private
        private void txtProjectOrderTxt_TextChanged(object sender, EventArgs e)
        {
            ControlToObject();
            if (ObjectChanged != null)
                ObjectChanged(this, null);
        }

        /// <summary>
        /// The handler detaches itself so that setting SelectedObject to null in the stop case does
        /// not call it again. Reaction 1 shows the project type's remarks, reaction 2 shows a stop
        /// message and clears the project, and any other value shows nothing. The fields are
        /// refreshed and ObjectChanged raised in every case.
        /// </summary>
        private void ProjectChanged(object sender, EventArgs e)
        {
            projectQuickSelector.SelectedObjectChanged -= ProjectChanged;
            m_Order.SupplierProject = (Project)projectQuickSelector.SelectedObject;

            if (m_Order.SupplierProject.ProjectType.Reaction != 0)
            {
                switch (m_Order.SupplierProject.ProjectType.Reaction)
                {
                    case 1:
                        MessageBox.Show(m_Order.SupplierProject.ProjectType.Remarks, Properties.Resources.ProjectMessage, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case 2:
                        MessageBox.Show(Properties.Resources.ProjectFullStopMessage, Properties.Resources.ProjectFullStop, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        m_Order.SupplierProject = null;
                        projectQuickSelector.SelectedObject = null;
                        break;
                }
            }

            ObjectToControl();
            if (ObjectChanged != null)
                ObjectChanged(this, null);

            projectQuickSelector.SelectedObjectChanged += ProjectChanged;
        }

        public event MessageEventHandler ShowMessage;

        #region IUICustomize Members
        /// <summary>
        /// The header label uses the control's own Text when it is set and falls back to the
        /// Project resource otherwise.
        /// </summary>
        public void UpdateLanguage()
        {
            lblProject.Text = String.IsNullOrEmpty(this.Text) ? Properties.Resources.Project : this.Text;

            lblProjectName.Text = Properties.Resources.Name;
            lblProjectAddress1.Text = Properties.Resources.Address1;
            lblProjectAddress2.Text = Properties.Resources.Address2;
            lblProjectOrderTxt.Text = Properties.Resources.OrderTxt;

            tsmiSelect.Text = Properties.Resources.Select;
            tsmiAdd.Text = Properties.Resources.Add;
            tsmiEdit.Text = Properties.Resources.Modify;
            tsmiClearProject.Text = Properties.Resources.Clear;
            tsmiClearAll.Text = Properties.Resources.NewWeighing;

            tsmiMediaAdd.Text = Properties.Resources.AddAttachment;
            tsmiMediaScan.Text = Properties.Resources.AddScannedDocument;
            tsmiMediaView.Text = Properties.Resources.ViewAttachments;
        }

        /// <summary>
        /// These customization hooks have nothing to update in this control.
        /// </summary>
        public void UpdateMU() { }
        public void UpdatePrices() { }
        public void UpdateSecurity() { }
        #endregion

        /// <summary>
        /// Only the selector and the order text are toggled; the other text boxes are already
        /// read-only.
        /// </summary>
        internal void DisableInputControls(bool disabled)
        {
            projectQuickSelector.Enabled = txtProjectOrderTxt.Enabled = !disabled;
        }

        /// <summary>
        /// The extra-info window is shown in the main dock manager for the project that is current
        /// at click time.
        /// </summary>
        private void tsbExtraInfo_Click(object sender, EventArgs e)
        {
            if (m_OrderExtraInfo == null)
                m_OrderExtraInfo = new OrderExtraInfo();

            m_OrderExtraInfo.Project = m_Order.SupplierProject;
            m_OrderExtraInfo.Show(EDLibrary.MainDockManager);
        }
        #endregion

        #region Media ************
        #region MediaEnabled
        /// <summary>
        /// Opens the media selector filtered to this project's ID, then recomputes whether the
        /// document icon should stay visible.
        /// </summary>
        private void pbScan_Click(object sender, EventArgs e)
        {
            Selector.ShowSelector(Editors.Media, null, null, true, false, true,
                "RelateType = 'Project' AND RelateID = " + m_Order.SupplierProject.ID.ToString());
            pbScan.Visible = MediaEnabled;
        }

        /// <summary>
        /// Any change in the selector text refreshes the document icon, because a different project
        /// may have different media.
        /// </summary>
        private void projectQuickSelector_TextChanged(object sender, EventArgs e)
        {
            pbScan.Visible = MediaEnabled;
        }

        /// <summary>
        /// True only when attachments are in use, the project is saved (not IsNew), and a Media row
        /// with RecordDeleted = 0 exists whose RelateType is 'Project' and whose RelateID is this
        /// project's ID. Each read queries the database.
        /// </summary>
        private bool MediaEnabled
        {
            get
            {
                return EDLibrary.AttachmentsUsed &&
                    !m_Order.SupplierProject.IsNew &&
                    Engine.Exists("Media", "RecordDeleted = 0 AND RelateType = 'Project' AND RelateID = '" + m_Order.SupplierProject.ID.ToString() + "'");
            }
        }
        #endregion
        #endregion

        #region ContextMenu
        private void tsmiSelect_Click(object sender, EventArgs e)
        {
            projectQuickSelector.SelectFromContextMenu();
            pbScan.Visible = MediaEnabled;
        }

        private void tsmiAdd_Click(object sender, EventArgs e)
        {
            projectQuickSelector.AddFromContextMenu();
        }

        private void tsmiEdit_Click(object sender, EventArgs e)
        {
            projectQuickSelector.EditFromContectMenu();
        }

        private void tsmiClearProject_Click(object sender, EventArgs e)
        {
            projectQuickSelector.ClearData();
        }

        /// <summary>
        /// Starts a new order in the edited-orders collection. Any exception is shown as a warning
        /// instead of being passed on.
        /// </summary>
        private void tsmiClearAll_Click(object sender, EventArgs e)
        {
            try
            {
                EDLibrary.EditedOrdersCollections.AddNewOrder();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// On OK, AttachmentsUsed is set to true before the icon refresh, since MediaEnabled
        /// returns false while it is off.
        /// </summary>
        private void tsmiMediaAdd_Click(object sender, EventArgs e)
        {
            FileSaver fileSaver = new FileSaver(m_Order, m_Order.SupplierProject);
            DialogResult dlgRes = fileSaver.ShowDialog();
            if (dlgRes == DialogResult.OK)
            {
                EDLibrary.AttachmentsUsed = true;
                pbScan.Visible = MediaEnabled;
            }
        }

        /// <summary>
        /// The SDK is unloaded before it is loaded again. If loading fails nothing is shown, and an
        /// empty scanner name gives an error. The scan form opens at a fixed position of 500,100
        /// with a size of 465x282.
        /// </summary>
        private void tsmiMediaScan_Click(object sender, EventArgs e)
        {
            TelreTia.Common.Scanners.Scanner scanner = new TelreTia.Common.Scanners.Scanner();
            scanner.UnLoadSdk();
            if (scanner.LoadSDK())
            {
                if (scanner.GetScannerName() != string.Empty)
                {
                    TelreTia.Common.Scanners.ScannerForm scannerForm = new TelreTia.Common.Scanners.ScannerForm("Project", Order.SupplierProject.Name);
                    scannerForm.BoundsEx = new Rectangle(new Point(500, 100), new Size(465, 282));
                    DialogResult dlgRes = scannerForm.ShowDialog(this);
                    if (dlgRes == DialogResult.OK)
                    {
                        EDLibrary.AttachmentsUsed = true;
                        pbScan.Visible = MediaEnabled;
                    }
                }
                else
                {
                    MessageBox.Show("Scanner not found!", "Scanner", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        private void tsmiMediaView_Click(object sender, EventArgs e)
        {
            Selector.ShowSelector(Editors.Media, null, null, true, false, true,
                "RelateType = 'Project' AND RelateID = " + m_Order.SupplierProject.ID.ToString());
        }

        /// <summary>
        /// Wired to both the header label and the toolbar. Completed orders cannot select or add a
        /// project. Edit and Clear also need a saved project, media add and scan need a saved
        /// project, and View needs existing media. Items are enabled on any click, but the menu
        /// opens only on a right click.
        /// </summary>
        private void lblProject_MouseClick(object sender, MouseEventArgs e)
        {
            if (m_Order != null)
            {
                // Project
                tsmiSelect.Enabled = tsmiAdd.Enabled = (m_Order.Status != OrderStatuses.Completed);
                tsmiEdit.Enabled = tsmiClearProject.Enabled = 
                    (m_Order.Status != OrderStatuses.Completed && !m_Order.SupplierProject.IsNew);

                // Media
                tsmiMediaAdd.Enabled = tsmiMediaScan.Enabled = !m_Order.SupplierProject.IsNew;
                tsmiMediaView.Enabled = MediaEnabled;

                if (e.Button == MouseButtons.Right)
                    cmProjects.Show(this, e.X, e.Y);
            }
        }
        #endregion

        #region Component Designer generated code
        private Label lblProject;
        private Label lblProjectAddress2;
        private InputTextBox txtProjectAddress1;
        private InputTextBox txtProjectAddress2;
        private Label lblProjectAddress1;
        /// <summary>
        /// Single-object picker over Projects with quick filtering on RefNo and Name. Its
        /// SelectedObjectChanged handler is attached by the Order setter, not here.
        /// </summary>
        private QuickSelectorControl projectQuickSelector;
        private Label lblProjectOrderTxt;
        private InputTextBox txtProjectOrderTxt;
        private Panel pnlProjects;
        private InputTextBox txtProjectName;
        private Label lblProjectName;
        private ToolStrip tsOrder;
        private ToolStripButton tsbExtraInfo;
        /// <summary>
        /// Starts hidden; MediaEnabled decides its visibility after each media or selection change.
        /// </summary>
        private PictureBox pbScan;
        private ContextMenuStrip cmProjects;
        private ToolStripMenuItem tsmiSelect;
        private ToolStripMenuItem tsmiAdd;
        private ToolStripMenuItem tsmiEdit;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem tsmiClearProject;
        private ToolStripMenuItem tsmiClearAll;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem tsmiMediaAdd;
        private ToolStripMenuItem tsmiMediaScan;
        private ToolStripMenuItem tsmiMediaView;
        private IContainer components = null;

        /// <summary>
        /// The components container owns the context menu, so disposing it also disposes
        /// cmProjects.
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
        /// Builds the layout and wires the events: the mouse clicks from the label and the toolbar,
        /// the selector's TextChanged, the icon, the Info button and every menu item.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OrderProjectSupplier));
            this.lblProject = new Label();
            this.lblProjectAddress2 = new Label();
            this.txtProjectAddress1 = new InputTextBox();
            this.txtProjectAddress2 = new InputTextBox();
            this.lblProjectAddress1 = new Label();
            this.projectQuickSelector = new QuickSelectorControl();
            this.lblProjectOrderTxt = new Label();
            this.txtProjectOrderTxt = new InputTextBox();
            this.pnlProjects = new Panel();
            this.pbScan = new PictureBox();
            this.txtProjectName = new InputTextBox();
            this.lblProjectName = new Label();
            this.tsOrder = new ToolStrip();
            this.tsbExtraInfo = new ToolStripButton();
            this.cmProjects = new ContextMenuStrip(this.components);
            this.tsmiSelect = new ToolStripMenuItem();
            this.tsmiAdd = new ToolStripMenuItem();
            this.tsmiEdit = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.tsmiClearProject = new ToolStripMenuItem();
            this.tsmiClearAll = new ToolStripMenuItem();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.tsmiMediaAdd = new ToolStripMenuItem();
            this.tsmiMediaScan = new ToolStripMenuItem();
            this.tsmiMediaView = new ToolStripMenuItem();
            this.pnlProjects.SuspendLayout();
            ((ISupportInitialize)(this.pbScan)).BeginInit();
            this.tsOrder.SuspendLayout();
            this.cmProjects.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblProject
            // 
            this.lblProject.BackColor = SystemColors.GradientActiveCaption;
            this.lblProject.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblProject.ForeColor = SystemColors.ActiveCaptionText;
            this.lblProject.Location = new Point(0, 0);
            this.lblProject.Name = "lblProject";
            this.lblProject.Size = new Size(120, 24);
            this.lblProject.TabIndex = 1;
            this.lblProject.Text = "Projects";
            this.lblProject.TextAlign = ContentAlignment.MiddleLeft;
            this.lblProject.MouseClick += new MouseEventHandler(this.lblProject_MouseClick);
            // 
            // lblProjectAddress2
            // 
            this.lblProjectAddress2.AutoSize = true;
            this.lblProjectAddress2.Location = new Point(5, 77);
            this.lblProjectAddress2.Name = "lblProjectAddress2";
            this.lblProjectAddress2.Size = new Size(54, 13);
            this.lblProjectAddress2.TabIndex = 126;
            this.lblProjectAddress2.Text = "Address 2";
            // 
            // txtProjectAddress1
            // 
            this.txtProjectAddress1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtProjectAddress1.BackColor = SystemColors.Window;
            this.txtProjectAddress1.DisplayMask = null;
            this.txtProjectAddress1.ErrorIconOnLeft = false;
            this.txtProjectAddress1.Location = new Point(93, 51);
            this.txtProjectAddress1.MaskColor = Color.Yellow;
            this.txtProjectAddress1.Masked = Mask.None;
            this.txtProjectAddress1.MaskedDecimalDigits = 0;
            this.txtProjectAddress1.Name = "txtProjectAddress1";
            this.txtProjectAddress1.ReadOnly = true;
            this.txtProjectAddress1.Required = false;
            this.txtProjectAddress1.Size = new Size(140, 20);
            this.txtProjectAddress1.TabIndex = 2;
            this.txtProjectAddress1.TabStop = false;
            // 
            // txtProjectAddress2
            // 
            this.txtProjectAddress2.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtProjectAddress2.BackColor = SystemColors.Window;
            this.txtProjectAddress2.DisplayMask = null;
            this.txtProjectAddress2.ErrorIconOnLeft = false;
            this.txtProjectAddress2.Location = new Point(93, 74);
            this.txtProjectAddress2.MaskColor = Color.Yellow;
            this.txtProjectAddress2.Masked = Mask.None;
            this.txtProjectAddress2.MaskedDecimalDigits = 0;
            this.txtProjectAddress2.Name = "txtProjectAddress2";
            this.txtProjectAddress2.ReadOnly = true;
            this.txtProjectAddress2.Required = false;
            this.txtProjectAddress2.Size = new Size(140, 20);
            this.txtProjectAddress2.TabIndex = 3;
            this.txtProjectAddress2.TabStop = false;
            // 
            // lblProjectAddress1
            // 
            this.lblProjectAddress1.AutoSize = true;
            this.lblProjectAddress1.Location = new Point(5, 54);
            this.lblProjectAddress1.Name = "lblProjectAddress1";
            this.lblProjectAddress1.Size = new Size(54, 13);
            this.lblProjectAddress1.TabIndex = 125;
            this.lblProjectAddress1.Text = "Address 1";
            // 
            // projectQuickSelector
            // 
            this.projectQuickSelector.AutoShowSelector = true;
            this.projectQuickSelector.BackColor = SystemColors.Info;
            this.projectQuickSelector.DisplayMask = null;
            this.projectQuickSelector.ErrorIconOnLeft = true;
            this.projectQuickSelector.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.projectQuickSelector.KeyPressDisabled = false;
            this.projectQuickSelector.Location = new Point(93, 1);
            this.projectQuickSelector.MaskColor = Color.Yellow;
            this.projectQuickSelector.Masked = Mask.None;
            this.projectQuickSelector.MaskedDecimalDigits = 0;
            this.projectQuickSelector.Name = "projectQuickSelector";
            this.projectQuickSelector.ObjectType = Editors.Projects;
            this.projectQuickSelector.ParentObject = null;
            this.projectQuickSelector.QuickFilterColumns = "RefNo:int,Name:string";
            this.projectQuickSelector.Required = false;
            this.projectQuickSelector.SelectedObject = null;
            this.projectQuickSelector.SelectedObjects = null;
            this.projectQuickSelector.SelectionTypes = ObjectSelectionTypes.SingleObject;
            this.projectQuickSelector.ShowOnlyRefNo = true;
            this.projectQuickSelector.Size = new Size(93, 22);
            this.projectQuickSelector.TabIndex = 0;
            this.projectQuickSelector.TextColumn = null;
            this.projectQuickSelector.TextChanged += new EventHandler(this.projectQuickSelector_TextChanged);
            // 
            // lblProjectOrderTxt
            // 
            this.lblProjectOrderTxt.AutoSize = true;
            this.lblProjectOrderTxt.Location = new Point(5, 100);
            this.lblProjectOrderTxt.Name = "lblProjectOrderTxt";
            this.lblProjectOrderTxt.Size = new Size(47, 13);
            this.lblProjectOrderTxt.TabIndex = 128;
            this.lblProjectOrderTxt.Text = "Order txt";
            // 
            // txtProjectOrderTxt
            // 
            this.txtProjectOrderTxt.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtProjectOrderTxt.BackColor = SystemColors.Window;
            this.txtProjectOrderTxt.DisplayMask = null;
            this.txtProjectOrderTxt.ErrorIconOnLeft = false;
            this.txtProjectOrderTxt.Location = new Point(93, 97);
            this.txtProjectOrderTxt.MaskColor = Color.Yellow;
            this.txtProjectOrderTxt.Masked = Mask.None;
            this.txtProjectOrderTxt.MaskedDecimalDigits = 0;
            this.txtProjectOrderTxt.Multiline = true;
            this.txtProjectOrderTxt.Name = "txtProjectOrderTxt";
            this.txtProjectOrderTxt.ReadOnly = true;
            this.txtProjectOrderTxt.Required = false;
            this.txtProjectOrderTxt.Size = new Size(140, 43);
            this.txtProjectOrderTxt.TabIndex = 1;
            this.txtProjectOrderTxt.TabStop = false;
            // 
            // pnlProjects
            // 
            this.pnlProjects.BorderStyle = BorderStyle.FixedSingle;
            this.pnlProjects.Controls.Add(this.pbScan);
            this.pnlProjects.Controls.Add(this.lblProjectOrderTxt);
            this.pnlProjects.Controls.Add(this.txtProjectOrderTxt);
            this.pnlProjects.Controls.Add(this.txtProjectName);
            this.pnlProjects.Controls.Add(this.lblProjectName);
            this.pnlProjects.Controls.Add(this.projectQuickSelector);
            this.pnlProjects.Controls.Add(this.lblProject);
            this.pnlProjects.Controls.Add(this.lblProjectAddress2);
            this.pnlProjects.Controls.Add(this.txtProjectAddress1);
            this.pnlProjects.Controls.Add(this.txtProjectAddress2);
            this.pnlProjects.Controls.Add(this.lblProjectAddress1);
            this.pnlProjects.Controls.Add(this.tsOrder);
            this.pnlProjects.Dock = DockStyle.Fill;
            this.pnlProjects.Location = new Point(0, 0);
            this.pnlProjects.Margin = new Padding(1);
            this.pnlProjects.Name = "pnlProjects";
            this.pnlProjects.Size = new Size(251, 146);
            this.pnlProjects.TabIndex = 5;
            // 
            // pbScan
            // 
            this.pbScan.Cursor = Cursors.Hand;
            this.pbScan.Image = Properties.Resources.document_icon_sm;
            this.pbScan.Location = new Point(74, 3);
            this.pbScan.Name = "pbScan";
            this.pbScan.Size = new Size(15, 17);
            this.pbScan.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pbScan.TabIndex = 137;
            this.pbScan.TabStop = false;
            this.pbScan.Visible = false;
            this.pbScan.Click += new EventHandler(this.pbScan_Click);
            // 
            // txtProjectName
            // 
            this.txtProjectName.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtProjectName.BackColor = SystemColors.Window;
            this.txtProjectName.DisplayMask = null;
            this.txtProjectName.ErrorIconOnLeft = false;
            this.txtProjectName.Location = new Point(93, 28);
            this.txtProjectName.MaskColor = Color.Yellow;
            this.txtProjectName.Masked = Mask.None;
            this.txtProjectName.MaskedDecimalDigits = 0;
            this.txtProjectName.Name = "txtProjectName";
            this.txtProjectName.ReadOnly = true;
            this.txtProjectName.Required = false;
            this.txtProjectName.Size = new Size(140, 20);
            this.txtProjectName.TabIndex = 1;
            this.txtProjectName.TabStop = false;
            // 
            // lblProjectName
            // 
            this.lblProjectName.AutoSize = true;
            this.lblProjectName.Location = new Point(5, 31);
            this.lblProjectName.Name = "lblProjectName";
            this.lblProjectName.Size = new Size(35, 13);
            this.lblProjectName.TabIndex = 86;
            this.lblProjectName.Text = "Name";
            // 
            // tsOrder
            // 
            this.tsOrder.BackColor = SystemColors.GradientActiveCaption;
            this.tsOrder.GripStyle = ToolStripGripStyle.Hidden;
            this.tsOrder.Items.AddRange(new ToolStripItem[] {
            this.tsbExtraInfo});
            this.tsOrder.Location = new Point(0, 0);
            this.tsOrder.Name = "tsOrder";
            this.tsOrder.RenderMode = ToolStripRenderMode.Professional;
            this.tsOrder.RightToLeft = RightToLeft.Yes;
            this.tsOrder.Size = new Size(249, 25);
            this.tsOrder.TabIndex = 130;
            this.tsOrder.Text = "toolStrip1";
            this.tsOrder.MouseClick += new MouseEventHandler(this.lblProject_MouseClick);
            // 
            // tsbExtraInfo
            // 
            this.tsbExtraInfo.ForeColor = Color.White;
            this.tsbExtraInfo.Image = ((Image)(resources.GetObject("tsbExtraInfo.Image")));
            this.tsbExtraInfo.ImageTransparentColor = Color.Magenta;
            this.tsbExtraInfo.Name = "tsbExtraInfo";
            this.tsbExtraInfo.Size = new Size(48, 22);
            this.tsbExtraInfo.Text = "Info";
            this.tsbExtraInfo.Click += new EventHandler(this.tsbExtraInfo_Click);
            // 
            // cmProjects
            // 
            this.cmProjects.Items.AddRange(new ToolStripItem[] {
            this.tsmiSelect,
            this.tsmiAdd,
            this.tsmiEdit,
            this.toolStripSeparator1,
            this.tsmiClearProject,
            this.tsmiClearAll,
            this.toolStripSeparator2,
            this.tsmiMediaAdd,
            this.tsmiMediaScan,
            this.tsmiMediaView});
            this.cmProjects.Name = "cmProjects";
            this.cmProjects.Size = new Size(156, 192);
            // 
            // tsmiSelect
            // 
            this.tsmiSelect.Image = Properties.Resources.Documents_Down;
            this.tsmiSelect.Name = "tsmiSelect";
            this.tsmiSelect.Size = new Size(155, 22);
            this.tsmiSelect.Text = "Select";
            this.tsmiSelect.Click += new EventHandler(this.tsmiSelect_Click);
            // 
            // tsmiAdd
            // 
            this.tsmiAdd.Image = Properties.Resources.document_add;
            this.tsmiAdd.Name = "tsmiAdd";
            this.tsmiAdd.Size = new Size(155, 22);
            this.tsmiAdd.Text = "Add New";
            this.tsmiAdd.Click += new EventHandler(this.tsmiAdd_Click);
            // 
            // tsmiEdit
            // 
            this.tsmiEdit.Image = Properties.Resources.document_edit;
            this.tsmiEdit.Name = "tsmiEdit";
            this.tsmiEdit.Size = new Size(155, 22);
            this.tsmiEdit.Text = "Edit";
            this.tsmiEdit.Click += new EventHandler(this.tsmiEdit_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(152, 6);
            // 
            // tsmiClearProject
            // 
            this.tsmiClearProject.Image = Properties.Resources.clear1;
            this.tsmiClearProject.Name = "tsmiClearProject";
            this.tsmiClearProject.Size = new Size(155, 22);
            this.tsmiClearProject.Text = "Clear Project";
            this.tsmiClearProject.Click += new EventHandler(this.tsmiClearProject_Click);
            // 
            // tsmiClearAll
            // 
            this.tsmiClearAll.Image = Properties.Resources.clear_weighing;
            this.tsmiClearAll.Name = "tsmiClearAll";
            this.tsmiClearAll.Size = new Size(155, 22);
            this.tsmiClearAll.Text = "Clear Weighing";
            this.tsmiClearAll.Click += new EventHandler(this.tsmiClearAll_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(152, 6);
            // 
            // tsmiMediaAdd
            // 
            this.tsmiMediaAdd.Image = Properties.Resources.add_document;
            this.tsmiMediaAdd.Name = "tsmiMediaAdd";
            this.tsmiMediaAdd.Size = new Size(155, 22);
            this.tsmiMediaAdd.Text = "Add Document";
            this.tsmiMediaAdd.Click += new EventHandler(this.tsmiMediaAdd_Click);
            // 
            // tsmiMediaScan
            // 
            this.tsmiMediaScan.Image = Properties.Resources.add_scan;
            this.tsmiMediaScan.Name = "tsmiMediaScan";
            this.tsmiMediaScan.Size = new Size(155, 22);
            this.tsmiMediaScan.Text = "Add Scan";
            this.tsmiMediaScan.Click += new EventHandler(this.tsmiMediaScan_Click);
            // 
            // tsmiMediaView
            // 
            this.tsmiMediaView.Image = Properties.Resources.display;
            this.tsmiMediaView.Name = "tsmiMediaView";
            this.tsmiMediaView.Size = new Size(155, 22);
            this.tsmiMediaView.Text = "View Media";
            this.tsmiMediaView.Click += new EventHandler(this.tsmiMediaView_Click);
            // 
            // OrderProjectSupplier
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnlProjects);
            this.Name = "OrderProjectSupplier";
            this.Size = new Size(251, 146);
            this.pnlProjects.ResumeLayout(false);
            this.pnlProjects.PerformLayout();
            ((ISupportInitialize)(this.pbScan)).EndInit();
            this.tsOrder.ResumeLayout(false);
            this.tsOrder.PerformLayout();
            this.cmProjects.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
    #endregion
}
