/*
 * A user control that shows and edits the project of an Order. Assigning Order detaches the
 * selector and project-type handlers, reloads project types, rejects a project that is invalid for
 * a new order's department, limits the selector's criteria, fills the controls through
 * ObjectToControl, then reattaches the handlers. ProjectChanged runs when the quick selector picks
 * a project: it validates the project, applies its project type's reaction, updates post code and
 * county, refreshes the controls and raises ObjectChanged. A right-click menu, enabled by order
 * status and project state, drives select, add, edit, clear, new-weighing and attachment actions.
 * pbScan shows only while MediaEnabled finds project media. Most handlers read m_Order without a
 * null check, so Order must be set before the control is used.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common;
using TelreTia.Common.DBEngine;
using TelreTia.Common.UIControls;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Scanners;

namespace TelreTia.Common.Editors
{
    public partial class OrderSimpleProject : System.Windows.Forms.UserControl, IUICustomize
    {
        #region Public Properties
        /// <summary>
        /// Stays null until Order is assigned; only pnlProjects_MouseClick checks it for null.
        /// </summary>
        private Order m_Order = null;
        public Order Order
        {
            get { return m_Order; }
            set
            {
                m_Order = value;
                // Both handlers are detached so that setting the selector's SelectedObject and the
                // combo's value during loading does not run ProjectChanged or
                // ProjectTypeValueChanged and write back into the order. Removing a handler that
                // is not attached does nothing.
                projectQuickSelector.SelectedObjectChanged -= new EventHandler(ProjectChanged);

                this.cmbProjectType.SelectedValueChanged -= new EventHandler(ProjectTypeValueChanged);
                // This must run before ObjectToControl, which reads colProjectTypes.Count and sets
                // cmbProjectType.SelectedValue against the data source bound here.
                LoadProjectTypes();

                // Applies only to new orders. The message names the expiry date when the project
                // fails IsValidOnDate and names the department otherwise; either way the project
                // is removed from both the order and the selector.
                if (m_Order.Status == OrderStatuses.New && !m_Order.Project.IsValidOnDepartment(m_Order.Department))
                {
                    if (!m_Order.Project.IsValidOnDate())
                        MessageBox.Show(m_Order.Project + " - " + Properties.Resources.IsNoLongerValid + 
                            " (" + m_Order.Project.ValidToDate.ToString("dd/MM/yyyy") + ")", Properties.Resources.Warning, 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else
                        MessageBox.Show(m_Order.Project + " - " + Properties.Resources.InvalidSelectionOnDepartment, Properties.Resources.Warning, 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    m_Order.Project = null;
                    projectQuickSelector.SelectedObject = null;
                }
                // With no supplier project, only projects of the order's client or with no client
                // can be picked; client ID 12 gives "(ClientID = 12 OR ClientID IS NULL)".
                // Otherwise the list is limited to projects linked to the supplier project or to
                // none.
                if (m_Order.SupplierProject.IsNew)
                    projectQuickSelector.Criteria = "(ClientID = " + m_Order.Client.ID + " OR ClientID IS NULL)";
                else
                    projectQuickSelector.Criteria = "(ProjectID = " + m_Order.SupplierProject.ID + " OR ProjectID IS NULL)";

                ObjectToControl();
                projectQuickSelector.SelectedObjectChanged += new EventHandler(ProjectChanged);

                this.cmbProjectType.SelectedValueChanged += new EventHandler(ProjectTypeValueChanged);

                // The control is disabled when the order's project type has DisableCustomer set.
                // When weighing types are in use, it is also disabled while the order has no
                // project type.
                Enabled = !m_Order.ProjectType.DisableCustomer;
                if (EDLibrary.UseWeighingType & m_Order.ProjectType.IsNew)
                    Enabled = false;
            }
        }

        #endregion Public Properties

        #region Private Fields

        /// <summary>
        /// Rebuilt on every Order assignment. ProjectTypeValueChanged looks items up in it by the
        /// key "k" plus the ID.
        /// </summary>
        private GenericCollection colProjectTypes;

        #region controls
        private System.Windows.Forms.Panel pnlProjects;
        private TelreTia.Common.UIControls.InputTextBox txtProjectName;
        private System.Windows.Forms.Label lblProjectName;
        private QuickSelectorControl projectQuickSelector;
        private System.Windows.Forms.Label lblProject;
        private System.Windows.Forms.ToolStrip tsOrder;
        private ToolStripButton tsbExtraInfo;
        private ACComboBox cmbProjectType;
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
        private TelreTia.Common.UIControls.InputTextBox txtProjectRemarks;
        private System.Windows.Forms.Label lblProjectRemarks;
        #endregion controls

        #endregion Private Fields

        #region Public methods

        #region Constructors

        public OrderSimpleProject()
        {
            InitializeComponent();
        }

        #endregion Constructors
        #endregion Public methods

        #region Private methods
        /// <summary>
        /// Copies order state into the controls. In the weighing system the project code is
        /// appended to the name, so the name "Bridge" with code "B7" shows "Bridge - B7".
        /// </summary>
        private void ObjectToControl()
        {
            // Settings based on current state
            projectQuickSelector.SelectedObject = m_Order.Project;
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                txtProjectName.Text = m_Order.ProjectName;
                if (m_Order.Project.Code != string.Empty)
                    txtProjectName.Text += " - " + m_Order.Project.Code;
            }
            else
            {
                txtProjectName.Text = m_Order.ProjectName;
            }

            txtProjectRemarks.Text = m_Order.Project.Remarks;

            tsbExtraInfo.Visible = false;
            // The combo is shown only outside the weighing system, for a municipal department, and
            // when at least one project type was loaded.
            this.cmbProjectType.Visible = 
                EDLibrary.CurrentApplication != TelreTiaApplications.WeighingSystem
                && BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Municipal & colProjectTypes.Count > 0;

            //Check if we can take it from project
            if (m_Order.ProjectType.IsNew && !m_Order.Project.IsNew && !m_Order.Project.ProjectType.IsNew)
                m_Order.ProjectType = m_Order.Project.ProjectType;

            // Index -1 clears the combo. When this runs from ProjectChanged the combo's
            // SelectedValueChanged handler is attached, so setting SelectedValue here can also run
            // ProjectTypeValueChanged.
            if (m_Order.ProjectType.IsNew)
                this.cmbProjectType.SelectedIndex = -1;
            else
                this.cmbProjectType.SelectedValue = m_Order.ProjectType.ID;
        }

        private void ControlToObject()
        {
        }

        /// <summary>
        /// Raises ObjectChanged with null event args after ControlToObject.
        /// </summary>
        private void txtProjectRemarks_TextChanged(object sender, EventArgs e)
        {
            ControlToObject();

            if (ObjectChanged != null)
                ObjectChanged(this, null);
        }

        /// <summary>
        /// The handler detaches itself first, so that setting the selector's SelectedObject inside
        /// it does not run it again.
        /// </summary>
        private void ProjectChanged(object sender, EventArgs e)
        {
            projectQuickSelector.SelectedObjectChanged -= new EventHandler(ProjectChanged);

            // With ClearNotesOnChanges set, both notes are cleared only when the order had a saved
            // project and the selection is now empty or has a different ID.
            if (EDLibrary.ClearNotesOnChanges)
            {
                if (!m_Order.Project.IsNew && (projectQuickSelector.SelectedObject == null || (m_Order.Project.ID != ((Project)projectQuickSelector.SelectedObject).ID)))
                    m_Order.Notes = m_Order.Notes2 = String.Empty;
            }

            m_Order.Project = (Project)projectQuickSelector.SelectedObject;
            
            // This is the same department and date check as in the Order setter. The early return
            // reattaches the handler, because the normal reattach at the end is skipped.
            if (m_Order.Status == OrderStatuses.New && !m_Order.Project.IsValidOnDepartment(m_Order.Department))
            {
                if (!m_Order.Project.IsValidOnDate())
                    MessageBox.Show(m_Order.Project + " - " + Properties.Resources.IsNoLongerValid + 
                        " (" + m_Order.Project.ValidToDate.ToString("dd/MM/yyyy") + ")", Properties.Resources.Warning, 
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else
                    MessageBox.Show(m_Order.Project + " - " + Properties.Resources.InvalidSelectionOnDepartment, Properties.Resources.Warning, 
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);

                m_Order.Project = null;
                projectQuickSelector.SelectedObject = null;
                projectQuickSelector.SelectedObjectChanged += new EventHandler(ProjectChanged);
                return;
            }
            else
            {
                // Reaction 1 shows the project type's remarks as information. Reaction 2 shows a
                // stop message and clears the project. Other values do nothing, and processing
                // continues in every case.
                if (m_Order.Project.ProjectType.Reaction == 1)
                {
                    MessageBox.Show(m_Order.Project.ProjectType.Remarks, Properties.Resources.ProjectMessage, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (m_Order.Project.ProjectType.Reaction == 2)
                {
                    MessageBox.Show(Properties.Resources.ProjectFullStopMessage, Properties.Resources.ProjectFullStop, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    m_Order.Project = null;
                    projectQuickSelector.SelectedObject = null;
                }

                // Unless the county was entered by hand, the post code comes from the project when
                // the project is saved and has one, and from the client otherwise. The county
                // number is then recalculated from that post code.
                if (!m_Order.CountyManualInput)
                {
                    if (!m_Order.Project.IsNew & !m_Order.Project.PostCode.IsNew)
                        m_Order.PostCode = m_Order.Project.PostCode;
                    else
                        m_Order.PostCode = m_Order.Client.PostCode;

                    // Calculate county
                    m_Order.CountyNo = m_Order.PostCode.CalculatedCountyNo.ToString();
                }

                // Clearing the project also clears the order's project type, so ObjectToControl
                // then resets the combo to no selection.
                if (m_Order.Project.IsNew)
                    m_Order.ProjectType = null;

                ObjectToControl();

                if (ObjectChanged != null)
                    ObjectChanged(this, null);

                // Removing before adding ensures exactly one subscription, whatever the state was
                // before.
                projectQuickSelector.SelectedObjectChanged -= new EventHandler(ProjectChanged);
                projectQuickSelector.SelectedObjectChanged += new EventHandler(ProjectChanged);
            }
        }

        #endregion Private methods

        #region IUICustomize Members
        public event MessageEventHandler ShowMessage;
        public event EventHandler ObjectChanged;

        /// <summary>
        /// The caption uses the control's own Text when it is set, and the localized "Project"
        /// resource otherwise.
        /// </summary>
        public void UpdateLanguage()
        {
            lblProject.Text = String.IsNullOrEmpty(Text) ? Properties.Resources.Project : Text;
            lblProjectName.Text = Properties.Resources.Name;
            tsmiSelect.Text = Properties.Resources.Select;
            tsmiAdd.Text = Properties.Resources.Add;
            tsmiEdit.Text = Properties.Resources.Modify;
            tsmiClearProject.Text = Properties.Resources.Clear;
            tsmiClearAll.Text = Properties.Resources.NewWeighing;
            tsmiMediaAdd.Text = Properties.Resources.AddAttachment;
            tsmiMediaScan.Text = Properties.Resources.AddScannedDocument;
            tsmiMediaView.Text = Properties.Resources.ViewAttachments;
        }
        public void UpdateMU()
        {
        }
        public void UpdatePrices()
        {
        }
        public void UpdateSecurity()
        {
        }
        #endregion IUICustomize Members

        /// <summary>
        /// Only the selector, remarks box and type combo are switched. The Info button and the
        /// context menu are not affected.
        /// </summary>
        internal void DisableInputControls(bool disabled)
        {
            projectQuickSelector.Enabled = txtProjectRemarks.Enabled = cmbProjectType.Enabled = !disabled;
        }

        /// <summary>
        /// Created on the first Info click and reused afterwards; its Project is refreshed on every
        /// click.
        /// </summary>
        private OrderExtraInfo m_OrderExtraInfo = null;

        private void tsbExtraInfo_Click(object sender, EventArgs e)
        {
            if (m_OrderExtraInfo == null)
                m_OrderExtraInfo = new OrderExtraInfo();

            m_OrderExtraInfo.Project = m_Order.Project;
            m_OrderExtraInfo.Show(EDLibrary.MainDockManager);
        }

		#region Load ProjectTypes
		/// <summary>
		/// Reads non-deleted project types ordered by RefNo and binds the result table.
		/// QuickDescription and ID replace the designer's ItemText and ItemValue members. The combo
		/// is removed from the tab order when no types were loaded.
		/// </summary>
		private void LoadProjectTypes()
		{
			colProjectTypes = new GenericCollection("QuickProjectTypes");
			colProjectTypes.Criteria = "RecordDeleted = 0";
			colProjectTypes.OrderBy = "RefNo";
			colProjectTypes.ReadCollection();

			this.cmbProjectType.DataSource = colProjectTypes.TableValue;
			this.cmbProjectType.DisplayMember = "QuickDescription";
			this.cmbProjectType.ValueMember = "ID";
			this.cmbProjectType.TabStop = colProjectTypes.Count > 0;
		}

		/// <summary>
		/// Maps the combo value back to a ProjectType; for example, ID 5 becomes the key "k5". An
		/// empty selection, or an entry that is not a ProjectType, leaves the order with no project
		/// type.
		/// </summary>
		private void ProjectTypeValueChanged(object sender, EventArgs e)
		{
			m_Order.ProjectType = (this.cmbProjectType.SelectedValue == null)
				? null
				: colProjectTypes["k" + this.cmbProjectType.SelectedValue.ToString()] as ProjectType;

			if (ObjectChanged != null)
				ObjectChanged(this, null);
		}
		#endregion Load ProjectTypes

        private void pbScan_Click(object sender, EventArgs e)
        {
            // Opens the media selector filtered to this project's attachments, then recomputes
            // whether the icon stays visible.
            Selector.ShowSelector(Editors.Media, null, null, true, false, true, String.Format("RelateType = 'Project' AND RelateID = {0}", m_Order.Project.ID));
            pbScan.Visible = MediaEnabled;
        }

        private void projectQuickSelector_TextChanged(object sender, EventArgs e)
        {
            // In the weighing system, quick filtering also searches Code and Address2. This runs
            // on every text change.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                this.projectQuickSelector.ObjectType = Editors.Projects;
                this.projectQuickSelector.QuickFilterColumns = "RefNo:int,Name:string,Code:string,Address2:string";
            }
            pbScan.Visible = MediaEnabled;
        }

        // Context Menu
        #region Context Menu Events

        private bool MediaEnabled
        {
            // True only when attachments are in use, the project is saved, and a non-deleted Media
            // row related to it exists. Each read queries the database.
            get { return EDLibrary.AttachmentsUsed && !m_Order.Project.IsNew && Engine.Exists("Media", "RecordDeleted = 0 AND RelateType = 'Project' AND RelateID = " + m_Order.Project.ID.ToString()); }
        }

        /// <summary>
        /// Shared by the panel, caption label and toolbar. Menu items are enabled on any mouse
        /// click, but the menu opens only on a right click. Finished orders block selecting,
        /// adding, editing and clearing, and the media actions need a saved project.
        /// </summary>
        private void pnlProjects_MouseClick(object sender, MouseEventArgs e)
        {
            if (m_Order != null)
            {
                tsmiSelect.Enabled = tsmiAdd.Enabled = m_Order.Status != OrderStatuses.Finished;
                tsmiEdit.Enabled = tsmiClearProject.Enabled = m_Order.Status != OrderStatuses.Finished && !m_Order.Project.IsNew;
                tsmiMediaAdd.Enabled = tsmiMediaScan.Enabled = !m_Order.Project.IsNew;
                tsmiMediaView.Enabled = MediaEnabled;
                if (e.Button == MouseButtons.Right)
                    cmProjects.Show(this, e.X, e.Y);
            }
        }

        private void tsmiSelect_Click(object sender, EventArgs e)
        {
            // The icon is refreshed here after a context-menu selection; selector typing refreshes
            // it through projectQuickSelector_TextChanged.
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

        private void tsmiClearAll_Click(object sender, EventArgs e)
        {
            try
            {
                // Starts a new order in the edited-orders collection, and any exception is shown
                // as a warning.
                EDLibrary.EditedOrdersCollections.AddNewOrder();
            }
            catch(Exception exception)
            {
                MessageBox.Show(exception.Message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void tsmiMediaAdd_Click(object sender, EventArgs e)
        {
            var _fileSaver = new FileSaver(m_Order, m_Order.Project);
            DialogResult _dr = _fileSaver.ShowDialog();
            if (_dr == DialogResult.OK)
            {
                // Setting AttachmentsUsed lets MediaEnabled become true, so the icon can appear
                // for the first time.
                EDLibrary.AttachmentsUsed = true;
                pbScan.Visible = MediaEnabled;
            }
        }

        private void tsmiMediaScan_Click(object sender, EventArgs e)
        {
            Scanner _scanner = new Scanner();
            //Osvezavanje
            _scanner.UnLoadSdk();
            if (_scanner.LoadSDK())
            {
                if (_scanner.GetScannerName() != string.Empty)
                {
                    ScannerForm frm = new ScannerForm("Project", Order.Project.Name);
                    frm.BoundsEx = new Rectangle(new Point(500, 100), new Size(465, 282));
                    DialogResult result = frm.ShowDialog(this);
                    if (result == DialogResult.OK)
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
            // Shows the same project-filtered media list as pbScan_Click, but does not refresh the
            // icon afterwards.
            Selector.ShowSelector(Editors.Media, null, null, true, false, true, String.Format("RelateType = 'Project' AND RelateID = {0}", m_Order.Project.ID));
        }

        #endregion Context Menu Events
    }
}
