/*
 * Edits the project part of an order in a panel: a quick selector picks the project, text boxes
 * show its name, addresses, post data and order text, a combo holds the project type, and a
 * context menu offers select, add, edit, clear and media actions. Setting Order is the entry
 * point. It detaches the change handlers, reloads project types, drops a project not valid for the
 * department, builds the selector's search criteria, fills the controls through ObjectToControl
 * and reattaches the handlers. User changes come back through ProjectChanged, EditableChanged,
 * ProjectTypeValueChanged and the order-text handler, each writing into the shared order and
 * raising ObjectChanged. Leaving the panel writes the project.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.UIControls;
using TelreTia.Common.Localization;
using TelreTia.Common.Scanners;

using TelreTia.Common.Editors.Properties;

namespace TelreTia.Common.Editors
{
	/// <summary>
	/// Implements IUICustomize so the host can refresh the captions through UpdateLanguage.
	/// </summary>
	public class OrderProject : UserControl, IUICustomize
	{
		/// <summary>
		/// Raised after a change is written into the order. The project, type and order-text
		/// handlers pass null as the event arguments, while EditableChanged passes an empty
		/// EventArgs.
		/// </summary>
		public event EventHandler ObjectChanged;

		/// <summary>
		/// Rebuilt by LoadProjectTypes on each Order assignment. It backs the type combo, is
		/// indexed as "k" plus ID in ProjectTypeValueChanged, and its count decides whether the
		/// combo is shown and takes tab focus.
		/// </summary>
		private GenericCollection colProjectTypes;
		private Panel pnlProjects;
		private Label lblProjectOrderTxt;
		private InputTextBox txtProjectOrderTxt;
		private InputTextBox txtProjectName;
		private Label lblProjectName;
		private QuickSelectorControl projectQuickSelector;
		private Label lblProject;
		private InputTextBox txtProjectAddress1;
		private Label lblProjectAddress1;
		private ToolStrip tsOrder;
		private ToolStripButton tsbExtraInfo;
		private ACComboBox cmbProjectType;
		private InputTextBox txtPostNo;
		private InputTextBox txtPostOffice;
		private Label lblPostOffice;
		private Label lblPostNo;
		private InputTextBox txtProjectAddress2;
		private Label lblProjectAddress2;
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

		/// <summary>
		/// The order being edited, null until Order is set. Only pnlProjects_MouseClick checks it
		/// for null; the other handlers expect Order to have been assigned first.
		/// </summary>
		private Order m_Order = null;
		private OrderExtraInfo m_OrderExtraInfo = null;
		private InputTextBox txtCode;
		private Label lblCode;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Only builds the controls; nothing is shown from an order until Order is set.
		/// </summary>
		public OrderProject()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Reading returns the stored order; assigning runs the whole load sequence in the setter.
		/// </summary>
		public Order Order
		{
			get
			{
				return this.m_Order;
			}
            set
			{
				m_Order = value;

				// Handlers are detached while the order is loaded, so filling the controls does
				// not write back into the order or raise ObjectChanged. They are reattached after
				// ObjectToControl.
				projectQuickSelector.SelectedObjectChanged -= this.ProjectChanged;
				cmbProjectType.SelectedValueChanged -= this.ProjectTypeValueChanged;
				txtProjectOrderTxt.TextChanged -= this.txtProjectOrderTxt_TextChanged;

                // Must run before ObjectToControl, which reads colProjectTypes.Count and sets the
                // combo's SelectedValue, so the combo needs to be bound to the new types first.
                LoadProjectTypes();

                // An open order cannot keep a project that is not valid for its department. An
                // expired project gets the dated warning, any other invalid one the department
                // warning, and either way the project is cleared.
                if (m_Order.Status == OrderStatuses.Open && !m_Order.Project.IsValidOnDepartment(m_Order.Department))
                {
                    // IsValidOnDate picks between the two messages; the expiry date is printed as
                    // day/month/year.
                    if (!m_Order.Project.IsValidOnDate())
                        MessageBox.Show(m_Order.Project.ToString() + " - " + Properties.Resources.IsNoLongerValid + " (" + m_Order.Project.ValidToDate.ToString("dd/MM/yyyy") + ")", Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    else
                        MessageBox.Show(m_Order.Project.ToString() + " - " + Properties.Resources.InvalidSelectionOnDepartment, Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    // Both the order and the selector are cleared so ObjectToControl shows no
                    // project. The selector handler is detached at this point, so clearing it
                    // raises nothing into ProjectChanged.
                    m_Order.Project = null;
                    projectQuickSelector.SelectedObject = null;
                }

                // With no supplier project, the selector lists projects by client. Projects
                // restricted for the order's department are always left out, except under
                // SearchPrjFirst in the combined-invoices system.
                if (m_Order.SupplierProject.IsNew)
                {
                    // Only this branch can allow projects with no client at all, and only when
                    // SearchPrjFirst is off; the other branch always filters on a client
                    // condition.
                    if (BOLibrary.CurrentApplication == TelreTiaApps.CombinedInvoicesSystem)
                    {
                        // A new client allows any project that has a client; a saved client allows
                        // only its own projects.
                        if (BOLibrary.SearchPrjFirst)
                            projectQuickSelector.Criteria = m_Order.Client.IsNew ? "NOT ClientID IS NULL" : "ClientID = " + m_Order.Client.ID.ToString();
                        else
                        {
                            // A saved client also allows projects without a client; with client ID
                            // 0 only the department restriction applies.
                            if (m_Order.Client.ID != 0)
                                projectQuickSelector.Criteria = "(ClientID = " + m_Order.Client.ID.ToString() + " OR ClientID IS NULL) AND " +
                                                                            " ID NOT IN (SELECT ProjectID FROM DepartmentProjectRestrictions WHERE RecordDeleted = 0 " +
                                                                            "AND ProjectID IN (SELECT ID FROM Projects WHERE ClientID = " + m_Order.Client.ID.ToString() + ") " +
                                                                            "AND DepartmentId = " + m_Order.Department.ID.ToString() + ")";
                            else
                                projectQuickSelector.Criteria = " ID NOT IN (SELECT ProjectID FROM DepartmentProjectRestrictions WHERE RecordDeleted = 0 " +
                                                                           "AND ProjectID IN (SELECT ID FROM Projects WHERE ClientID = " + m_Order.Client.ID.ToString() + ") " +
                                                                           "AND DepartmentId = " + m_Order.Department.ID.ToString() + ")";
                        }
                    }
                    else
                    {
                        // Outside the combined-invoices system the restriction is always appended
                        // with AND, so it adds to whichever client condition is chosen here.
                        if (BOLibrary.SearchPrjFirst)
                            projectQuickSelector.Criteria = m_Order.Client.IsNew ? "NOT ClientID IS NULL" : "ClientID = " + m_Order.Client.ID.ToString();
                        else
                            projectQuickSelector.Criteria = "(ClientID = " + m_Order.Client.ID.ToString() + ")";

                        // Example with client 12 and department 3, SearchPrjFirst off: "(ClientID
                        // = 12) AND ID NOT IN (... ClientID = 12) AND DepartmentId = 3)". The
                        // subquery only removes client 12's projects that are restricted for
                        // department 3.
                        projectQuickSelector.Criteria += " AND ID NOT IN (SELECT ProjectID FROM DepartmentProjectRestrictions WHERE RecordDeleted = 0 " +
                                                                        "AND ProjectID IN (SELECT ID FROM Projects WHERE ClientID = " + m_Order.Client.ID.ToString() + ") " +
                                                                        "AND DepartmentId = " + m_Order.Department.ID.ToString() + ")";
                    }
                }
                else
                    projectQuickSelector.Criteria = "(ProjectID = " + m_Order.SupplierProject.ID.ToString() + " OR ProjectID IS NULL)";

                // ObjectToControl may also copy the project's type into the order; that write and
                // the combo change it causes happen while the combo handler is detached.
                this.ObjectToControl();

                // The selector and combo handlers are wired only here, not in InitializeComponent,
                // so they take effect from the first Order assignment. Removing each before adding
                // keeps a single subscription across repeated assignments.
                projectQuickSelector.SelectedObjectChanged += this.ProjectChanged;
				cmbProjectType.SelectedValueChanged += this.ProjectTypeValueChanged;
				txtProjectOrderTxt.TextChanged += this.txtProjectOrderTxt_TextChanged;
			
                // The whole panel is disabled when the project type forbids customer changes, or
                // when weighing types are in use and no type is chosen.
                this.Enabled = !m_Order.ProjectType.DisableCustomer;

                // Runs after the line above, so it can only further disable the panel, never
                // enable it again.
                if (EDLibrary.UseWeighingType && m_Order.ProjectType.IsNew)
                    this.Enabled = false;
            }
		}

        /// <summary>
        /// Fills the controls from the order. Callers are expected to have detached the selector,
        /// type and order-text handlers first.
        /// </summary>
        private void ObjectToControl()
        {
            // Setting the selector here can raise SelectedObjectChanged. Both callers have that
            // handler detached at this point: the Order setter detaches it, and ProjectChanged
            // removes it on entry.
            projectQuickSelector.SelectedObject = m_Order.Project;

            // Detached during the fill so that setting Text does not run EditableChanged and
            // overwrite the order.
            txtProjectName.TextChanged -= new EventHandler(EditableChanged);
            txtProjectAddress1.TextChanged -= new EventHandler(EditableChanged);
            txtProjectAddress2.TextChanged -= new EventHandler(EditableChanged);

            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                // In the weighing system, non-empty order-level addresses override the project's,
                // and the boxes are swapped.
                txtProjectAddress1.Text = m_Order.ProjectAddress2 == string.Empty ? m_Order.Project.Address2 : m_Order.ProjectAddress2;
                // Example: with the order's Address1 empty and the project's Address1 "Main St",
                // the second box shows "Main St". A non-empty order Address1 is shown instead.
                txtProjectAddress2.Text = m_Order.ProjectAddress1 == string.Empty ? m_Order.Project.Address1 : m_Order.ProjectAddress1;
                this.txtProjectName.Text = m_Order.ProjectName;
                // The " - Code" suffix added here is what EditableChanged cuts off again before
                // storing the name.
                if (m_Order.Project.Code != string.Empty)
                    this.txtProjectName.Text += " - " + m_Order.Project.Code;
            }
            else
            {
				// Outside the weighing system, order-level addresses are not shown; the boxes show
				// only the project's addresses.
				txtProjectAddress1.Text = m_Order.Project.Address1;
                txtProjectAddress2.Text = m_Order.Project.Address2;
                this.txtProjectName.Text = m_Order.ProjectName;
            }

            // Post number, post office and order text always come from the project, whatever the
            // application.
            txtPostNo.Text = m_Order.Project.PostCode.Code;
            txtPostOffice.Text = m_Order.Project.PostOffice;
            txtProjectOrderTxt.Text = m_Order.Project.OrderTxt;

            // For two specific company names in the combined-invoices system, the order text is
            // emphasized.
            if (BOLibrary.CurrentApplication == TelreTiaApps.CombinedInvoicesSystem && (BOLibrary.CurrentCompany.Name == "Harbor Aggregates LLC" ||
                                                                                BOLibrary.CurrentCompany.Name == "Pinecrest Stone LLC"))
            {
                txtProjectOrderTxt.BackColor = Color.White;
                txtProjectOrderTxt.Font = new System.Drawing.Font(txtProjectOrderTxt.Font.Name, 11, FontStyle.Bold);
            }
            tsbExtraInfo.Visible = false;

            // Four conditions must all hold: not the weighing system, a waste-management current
            // department, at least one loaded type, and advanced external orders off. This uses
            // the current department, while the width and code check below uses the order's
            // department.
            cmbProjectType.Visible = EDLibrary.CurrentApplication != TelreTiaApplications.WeighingSystem &&
                                        BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.WasteManagement &&
                                        colProjectTypes.Count > 0 &&
                                        !BOLibrary.ExternalOrdersAdvanced;

            // An order without a project type inherits the one from its project, when that project
            // has one.
            if (m_Order.ProjectType.IsNew && !m_Order.Project.IsNew && !m_Order.Project.ProjectType.IsNew)
                m_Order.ProjectType = m_Order.Project.ProjectType;

            // SelectedValue matches against the ValueMember that LoadProjectTypes sets to ID. An
            // index of -1 shows no type.
            if (m_Order.ProjectType.IsNew)
                cmbProjectType.SelectedIndex = -1;
            else
                cmbProjectType.SelectedValue = m_Order.ProjectType.ID;
            // Name and address can be edited only when the project is marked editable; tab stops
            // follow the same flag.
            this.txtProjectName.ReadOnly = this.txtProjectAddress1.ReadOnly = this.txtProjectAddress2.ReadOnly = !m_Order.Project.Editable;

			this.txtProjectName.TabStop = this.txtProjectAddress1.TabStop = this.txtProjectAddress2.TabStop = m_Order.Project.Editable;

            // Reattached only after every Text assignment above, so EditableChanged reacts to user
            // edits and not to this fill.
            txtProjectName.TextChanged += new EventHandler(EditableChanged);
            txtProjectAddress1.TextChanged += new EventHandler(EditableChanged);
            txtProjectAddress2.TextChanged += new EventHandler(EditableChanged);

			// MediaEnabled queries the database, so each fill costs one lookup when attachments
			// are in use and the project is saved.
			pbScan.Visible = this.MediaEnabled;

            // Waste management narrows the order text to the post-number box's width to make room
            // for the read-only code box. Other business types restore the full address width and
            // hide the code.
            if (m_Order.Department.BusinessType == BusinessTypes.WasteManagement)
            {
                this.txtProjectOrderTxt.Width = txtPostNo.Width;
                this.lblCode.Visible = this.txtCode.Visible = true;
                this.txtCode.Text = m_Order.Project.Code;
            }
            else
            {
                this.txtProjectOrderTxt.Width = txtProjectAddress1.Width;
                this.lblCode.Visible = this.txtCode.Visible = false;
            }
        }
        
        /// <summary>
        /// Runs on each text change in any of the three boxes and writes all three values into both
        /// the order and its project. The project itself is saved only later, in
        /// ProjectsTile_Leave.
        /// </summary>
        private void EditableChanged(object sender, EventArgs e)
        {
            // The shown name may carry a " - Code" suffix added in ObjectToControl, so it is cut
            // off before storing. With Code "Q12", "Quarry - Q12" is stored as "Quarry". With no
            // match the whole text is kept. With an empty Code the search is for " - " alone, so
            // "A - B" becomes "A".
            m_Order.Project.Name = m_Order.ProjectName = txtProjectName.Text.ToString().Substring(0, txtProjectName.Text.IndexOf(" - " + m_Order.Project.Code) >= 0 ? txtProjectName.Text.IndexOf(" - " + m_Order.Project.Code) : txtProjectName.Text.Length);
            // In the weighing system the boxes map crosswise: the second box feeds Address1 and the
            // first feeds Address2. Elsewhere they map straight. This is the same pairing
            // ObjectToControl uses to display them.
            m_Order.ProjectAddress1 = m_Order.Project.Address1 = EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem ? txtProjectAddress2.Text : txtProjectAddress1.Text;
            m_Order.ProjectAddress2 = m_Order.Project.Address2 = EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem ? txtProjectAddress1.Text : txtProjectAddress2.Text;

            if (ObjectChanged != null)
                ObjectChanged(this, new EventArgs());
        }

        private void ControlToObject()
        {

        }

		/// <summary>
		/// Also fires when ObjectToControl sets the order text from ProjectChanged, because only
		/// the Order setter detaches this handler. ProjectChanged then raises ObjectChanged a
		/// second time.
		/// </summary>
		private void txtProjectOrderTxt_TextChanged(object sender, EventArgs e)
		{
			this.ControlToObject();
			if (this.ObjectChanged != null)
				this.ObjectChanged(this, null);
		}

		/// <summary>
		/// Handles a pick in the quick selector. It checks the project against the department and
		/// its type's reaction, derives post code and county, refreshes the controls and notifies
		/// listeners, all while its own subscription is removed.
		/// </summary>
		private void ProjectChanged(object sender, EventArgs e)
		{
			// Detached so that clearing SelectedObject below does not re-enter this handler.
			projectQuickSelector.SelectedObjectChanged -= this.ProjectChanged;

			// Notes are cleared only when a previously set project is replaced or removed, not on
			// the first pick.
			if (EDLibrary.ClearNotesOnChanges && !m_Order.Project.IsNew && (projectQuickSelector.SelectedObject == null || m_Order.Project.ID != (projectQuickSelector.SelectedObject as Project).ID))
				m_Order.Notes = m_Order.Notes2 = string.Empty;

			m_Order.Project = (Project) projectQuickSelector.SelectedObject;

            // This is the same department check as in the Order setter. Here the early return
            // skips the post-code, type and refresh steps, so only the selector is cleared on
            // screen.
            if (m_Order.Status == OrderStatuses.Open && !m_Order.Project.IsValidOnDepartment(m_Order.Department))
            {
                if (!m_Order.Project.IsValidOnDate())
                    MessageBox.Show(m_Order.Project.ToString() + " - " + Properties.Resources.IsNoLongerValid + " (" + m_Order.Project.ValidToDate.ToString("dd/MM/yyyy") + ")", Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else
                    MessageBox.Show(m_Order.Project.ToString() + " - " + Properties.Resources.InvalidSelectionOnDepartment, Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                m_Order.Project = null;
                projectQuickSelector.SelectedObject = null;
				// This early exit must reattach the handler itself, or later selections would go
				// unseen.
				projectQuickSelector.SelectedObjectChanged += this.ProjectChanged;
                return;
			}

			// Reaction 1 shows the type's remarks and keeps the project; Reaction 2 refuses the
			// project and clears it, but processing continues.
			if (m_Order.Project.ProjectType.Reaction == 1)
			{
				MessageBox.Show(m_Order.Project.ProjectType.Remarks, Properties.Resources.ProjectMessage, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else if (m_Order.Project.ProjectType.Reaction == 2)
			{
				MessageBox.Show(Properties.Resources.ProjectFullStopMessage, Properties.Resources.ProjectFullStop, MessageBoxButtons.OK, MessageBoxIcon.Stop);
				// Unlike the department case there is no return, so the post-code, type and
				// refresh steps below still run for the cleared project.
				m_Order.Project = null;
				projectQuickSelector.SelectedObject = null;
			}

			// Unless the county is entered by hand, the post code comes from the project if it has
			// one, else from the client, and the county number is derived from it.
			if (!m_Order.CountyManualInput)
			{
				// Example: a saved project with its own post code gives the project's code; a
				// saved project without one, or no project, gives the client's code.
				if (!m_Order.Project.IsNew & !m_Order.Project.PostCode.IsNew)
					m_Order.PostCode = m_Order.Project.PostCode;
				else
					m_Order.PostCode = m_Order.Client.PostCode;

				// The county number is stored as text, taken from the chosen post code's
				// CalculatedCountyNo.
				m_Order.CountyNo = m_Order.PostCode.CalculatedCountyNo.ToString();
			}

            // Without a project the type is dropped, except when weighing types are in use and the
            // type is chosen on its own.
            if (m_Order.Project.IsNew && !EDLibrary.UseWeighingType) m_Order.ProjectType = null;

            // Refreshes while this handler is still detached, so setting SelectedObject inside
            // does not re-enter. It may also give the order the new project's type.
            this.ObjectToControl();

			if (this.ObjectChanged != null)
				this.ObjectChanged(this, null);

			// Removing before adding leaves exactly one subscription, however this handler was
			// left.
			projectQuickSelector.SelectedObjectChanged -= this.ProjectChanged;
			projectQuickSelector.SelectedObjectChanged += this.ProjectChanged;
		}

        public event MessageEventHandler ShowMessage;

        #region IUICustomize Members

        /// <summary>
        /// Overwrites every caption the designer set, so the designer's Text values show only until
        /// this runs.
        /// </summary>
        public void UpdateLanguage()
		{
			// A Text set on the control overrides the default header caption.
			lblProject.Text = string.IsNullOrEmpty(this.Text) ? Properties.Resources.Project : this.Text;
			lblProjectName.Text = Properties.Resources.Name;

            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                // The weighing system uses fixed captions for the address boxes, and one company
                // name gets its own pair.
                lblProjectAddress1.Text = "PO Number";
                lblProjectAddress2.Text = "Address";

                if (BOLibrary.CurrentCompany.Name == "Meadowview Produce LLC")
                {
                    lblProjectAddress1.Text = "Order Date";
                    lblProjectAddress2.Text = "Order Weight";
                }
            }
            else
            {
				lblProjectAddress1.Text = Properties.Resources.Address1;
				lblProjectAddress2.Text = Properties.Resources.Address2;
			}

            // The weighing system uses ZIP code and city captions; other applications use post
            // number and post office.
            lblPostNo.Text = EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem ? Properties.Resources.ZIPCode : Properties.Resources.PostNo;
            lblPostOffice.Text = EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem ? Properties.Resources.City : Properties.Resources.PostOffice;
			lblProjectOrderTxt.Text = Properties.Resources.OrderTxt;
            tsmiSelect.Text = Properties.Resources.Select;
            tsmiAdd.Text = Properties.Resources.Add;
            tsmiEdit.Text = Properties.Resources.Modify;
            tsmiClearProject.Text = Properties.Resources.Clear;
            // The clear-all item is captioned from the new-weighing resource; its click starts a
            // new order.
            tsmiClearAll.Text = Properties.Resources.NewWeighing;
            tsmiMediaAdd.Text = Properties.Resources.AddAttachment;
            tsmiMediaScan.Text = Properties.Resources.AddScannedDocument;
            tsmiMediaView.Text = Properties.Resources.ViewAttachments;
            lblCode.Text = Properties.Resources.Code;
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

		#endregion

        /// <summary>
        /// Needs Order to be set. The type combo is disabled together with the selector and order
        /// text even when it is hidden, and tab stops keep the values that ObjectToControl set.
        /// </summary>
        internal void DisableInputControls(bool disabled)
        {
            projectQuickSelector.Enabled = txtProjectOrderTxt.Enabled = cmbProjectType.Enabled = !disabled;

			// Read-only here follows the project's Editable flag together with the disabled state.
			this.txtProjectName.ReadOnly = this.txtProjectAddress1.ReadOnly = this.txtProjectAddress2.ReadOnly = disabled || !m_Order.Project.Editable;
		}

        private void tsbExtraInfo_Click(object sender, EventArgs e)
        {
            // One extra-info window is created and reused on later clicks.
            if (m_OrderExtraInfo == null)
                m_OrderExtraInfo = new OrderExtraInfo();

            // The current project is passed on each click, so the reused window always follows the
            // project shown now.
            m_OrderExtraInfo.Project = m_Order.Project;
            m_OrderExtraInfo.Show(EDLibrary.MainDockManager);
        }

        /// <summary>
        /// Reloads the non-deleted project types on every Order assignment, ordered by RefNo. The
        /// combo is keyed by ID, and it takes tab focus only when there are types.
        /// </summary>
        private void LoadProjectTypes()
        {
            // A new collection replaces the old one on each call, and the combo is rebound to its
            // table instead of being refreshed.
            colProjectTypes = new GenericCollection("QuickProjectTypes");
            colProjectTypes.Criteria = "RecordDeleted = 0";
            colProjectTypes.OrderBy = "RefNo";
            colProjectTypes.ReadCollection();

            // Binding can change the combo's selection. The Order setter detaches
            // ProjectTypeValueChanged before calling this, so the rebinding writes no type into
            // the order.
            cmbProjectType.DataSource = colProjectTypes.TableValue;
            cmbProjectType.DisplayMember = "QuickDescription";
            // Replaces the designer's ItemValue member, so SelectedValue is the type's ID.
            cmbProjectType.ValueMember = "ID";

			cmbProjectType.TabStop = colProjectTypes.Count > 0;
        }

        private void ProjectTypeValueChanged(object sender, EventArgs e)
        {
            // The collection is keyed as "k" plus the ID, so type ID 7 is looked up as "k7". No
            // selection clears the type.
            m_Order.ProjectType = cmbProjectType.SelectedValue == null ? null: colProjectTypes["k" + cmbProjectType.SelectedValue.ToString()] as ProjectType;
            if (ObjectChanged != null)
                ObjectChanged(this, null);
        }

		private void pbScan_Click(object sender, EventArgs e)
		{
            // Example: for project 42 the media browser is filtered by "RelateType = 'Project' AND
            // RelateID = 42". The icon is visible only when MediaEnabled holds, so a saved project
            // with media is already in place here.
            Selector.ShowSelector(Editors.Media, null, null, true, false, true, "RelateType = 'Project' AND RelateID = " + m_Order.Project.ID.ToString());
            // Attachments may have been changed in the media browser, so the icon's visibility is
            // checked again.
            pbScan.Visible = this.MediaEnabled;
		}

        /// <summary>
        /// Runs on each text change in the selector and applies the search setup again each time.
        /// Outside the weighing system and without LimitSearchToRefNo, the designer's RefNo, Code
        /// and Name columns stay in use.
        /// </summary>
        private void projectQuickSelector_TextChanged(object sender, EventArgs e)
        {
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                projectQuickSelector.ObjectType = Editors.Projects;
                projectQuickSelector.QuickFilterColumns = "RefNo:int,Name:string,Code:string,Address2:string";
            }

            // Applied after the weighing-system setup, so the RefNo-only search wins when both
            // apply.
            if (BOLibrary.LimitSearchToRefNo)
            {
                projectQuickSelector.ObjectType = Editors.Projects;
                projectQuickSelector.QuickFilterColumns = "RefNo:int";
            }

            // Checks the attachment icon again on each text change, which queries the database
            // when attachments are used and the project is saved.
            pbScan.Visible = MediaEnabled;
        }

		/// <summary>
		/// Menu item states are recomputed on every click. A complete order blocks select, add,
		/// edit and clear. Media actions need a saved project. Only the right button opens the
		/// menu.
		/// </summary>
		private void pnlProjects_MouseClick(object sender, MouseEventArgs e)
		{
			// Wired to clicks on the panel, the header label and the tool strip. A left click
			// refreshes the item states but opens nothing.
			if (m_Order != null)
			{
				tsmiSelect.Enabled = tsmiAdd.Enabled = m_Order.Status != OrderStatuses.Complete;
				tsmiEdit.Enabled = tsmiClearProject.Enabled = (m_Order.Status != OrderStatuses.Complete && !m_Order.Project.IsNew);
                // Adding a document or scan needs only a saved project, even on a complete order.
                // Viewing also needs existing media, as MediaEnabled checks.
                tsmiMediaAdd.Enabled = tsmiMediaScan.Enabled = !m_Order.Project.IsNew;
                tsmiMediaView.Enabled = this.MediaEnabled;

				if (e.Button == MouseButtons.Right)
					cmProjects.Show(this, e.X, e.Y);
			}
		}

		private void tsmiSelect_Click(object sender, EventArgs e)
		{
			projectQuickSelector.SelectFromContextMenu();
            // The selection may have changed the project, so the icon is checked again for the new
            // one.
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
			// A failure to start a new order is shown as a warning and goes no further.
			try
			{
                EDLibrary.EditedOrdersCollections.AddNewOrder();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void tsmiMediaAdd_Click(object sender, EventArgs e)
        {
            // The dialog receives both the order and the project. On OK, attachments are flagged
            // as used, which MediaEnabled requires, so the icon can then appear.
            FileSaver fileSaver = new FileSaver(m_Order, m_Order.Project);
            DialogResult result = fileSaver.ShowDialog();

            if (result == DialogResult.OK)
            {
                EDLibrary.AttachmentsUsed = true;
                this.pbScan.Visible = this.MediaEnabled;
            }
        }

		private void tsmiMediaScan_Click(object sender, EventArgs e)
		{
			Scanner scan = new Scanner();
            // The SDK is unloaded before loading, so every scan starts with a fresh load. If
            // loading fails, nothing is shown.
            scan.UnLoadSdk();
			if (scan.LoadSDK())
			{
				// An empty scanner name after a successful load is treated as no scanner and
				// reported as not found.
				if (scan.GetScannerName() != string.Empty)
				{
					ScannerForm scanner = new ScannerForm("Project", Order.Project.Name);
					scanner.BoundsEx = new Rectangle(new Point(500, 100), new Size(465, 282));
					DialogResult result = scanner.ShowDialog(this);
					if (result == DialogResult.OK)
					{
                        EDLibrary.AttachmentsUsed = true;
                        this.pbScan.Visible = this.MediaEnabled;
					}
				}
				else
				{
					MessageBox.Show("Scanner not found!", "Scanner", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
		}

        private void tsmiMediaView_Click(object sender, EventArgs e)
		{
            // Uses the same filter as pbScan_Click, but the icon is not checked again afterwards.
            Selector.ShowSelector(Editors.Media, null, null, true, false, true, "RelateType = 'Project' AND RelateID = " + m_Order.Project.ID.ToString());
		}

        /// <summary>
        /// Queries the database on each read, and is true only when attachments are in use and the
        /// saved project has non-deleted media.
        /// </summary>
        private bool MediaEnabled
        {
            // The checks run left to right with short-circuiting, so the database is queried only
            // when attachments are used and the project is saved. A new project never causes a
            // lookup.
            get { return EDLibrary.AttachmentsUsed && !m_Order.Project.IsNew && Engine.Exists("Media", "RecordDeleted = 0 AND RelateType = 'Project' AND RelateID = " + m_Order.Project.ID.ToString()); }
        }

        /// <summary>
        /// Leaving the panel saves the project, including name and address edits made through
        /// EditableChanged.
        /// </summary>
        private void ProjectsTile_Leave(object sender, EventArgs e)
        {
            // Writes the project each time focus leaves the panel, whether or not anything was
            // edited. Order must be set before then.
            m_Order.Project.Write();
        }

		#region Component Designer generated code
		/// <summary>
		/// Disposes the designer container, which owns the context menu. Child controls are
		/// disposed by the base UserControl.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds and lays out the controls and wires the panel leave and click handlers, the name,
		/// address and order-text changes, the selector text change, the extra-info button and the
		/// menu items. The selector's object change and the combo's value change are wired by the
		/// Order setter instead.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OrderProject));
            this.pnlProjects = new System.Windows.Forms.Panel();
            this.txtCode = new TelreTia.Common.UIControls.InputTextBox();
            this.lblCode = new System.Windows.Forms.Label();
            this.pbScan = new System.Windows.Forms.PictureBox();
            this.txtProjectAddress2 = new TelreTia.Common.UIControls.InputTextBox();
            this.lblProjectAddress2 = new System.Windows.Forms.Label();
            this.txtPostNo = new TelreTia.Common.UIControls.InputTextBox();
            this.txtPostOffice = new TelreTia.Common.UIControls.InputTextBox();
            this.lblPostOffice = new System.Windows.Forms.Label();
            this.lblPostNo = new System.Windows.Forms.Label();
            this.cmbProjectType = new TelreTia.Common.UIControls.ACComboBox();
            this.projectQuickSelector = new TelreTia.Common.Editors.QuickSelectorControl();
            this.lblProject = new System.Windows.Forms.Label();
            this.tsOrder = new System.Windows.Forms.ToolStrip();
            this.tsbExtraInfo = new System.Windows.Forms.ToolStripButton();
            this.lblProjectOrderTxt = new System.Windows.Forms.Label();
            this.txtProjectOrderTxt = new TelreTia.Common.UIControls.InputTextBox();
            this.txtProjectName = new TelreTia.Common.UIControls.InputTextBox();
            this.lblProjectName = new System.Windows.Forms.Label();
            this.txtProjectAddress1 = new TelreTia.Common.UIControls.InputTextBox();
            this.lblProjectAddress1 = new System.Windows.Forms.Label();
            this.cmProjects = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiClearProject = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiClearAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiMediaAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMediaScan = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiMediaView = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlProjects.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbScan)).BeginInit();
            this.tsOrder.SuspendLayout();
            this.cmProjects.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlProjects
            // 
            this.pnlProjects.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlProjects.Controls.Add(this.txtCode);
            this.pnlProjects.Controls.Add(this.lblCode);
            this.pnlProjects.Controls.Add(this.pbScan);
            this.pnlProjects.Controls.Add(this.txtProjectAddress2);
            this.pnlProjects.Controls.Add(this.lblProjectAddress2);
            this.pnlProjects.Controls.Add(this.txtPostNo);
            this.pnlProjects.Controls.Add(this.txtPostOffice);
            this.pnlProjects.Controls.Add(this.lblPostOffice);
            this.pnlProjects.Controls.Add(this.lblPostNo);
            this.pnlProjects.Controls.Add(this.cmbProjectType);
            this.pnlProjects.Controls.Add(this.projectQuickSelector);
            this.pnlProjects.Controls.Add(this.lblProject);
            this.pnlProjects.Controls.Add(this.tsOrder);
            this.pnlProjects.Controls.Add(this.lblProjectOrderTxt);
            this.pnlProjects.Controls.Add(this.txtProjectOrderTxt);
            this.pnlProjects.Controls.Add(this.txtProjectName);
            this.pnlProjects.Controls.Add(this.lblProjectName);
            this.pnlProjects.Controls.Add(this.txtProjectAddress1);
            this.pnlProjects.Controls.Add(this.lblProjectAddress1);
            this.pnlProjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlProjects.Location = new System.Drawing.Point(0, 0);
            this.pnlProjects.Margin = new System.Windows.Forms.Padding(1);
            this.pnlProjects.Name = "pnlProjects";
            this.pnlProjects.Size = new System.Drawing.Size(395, 148);
            this.pnlProjects.TabIndex = 4;
            this.pnlProjects.Leave += new System.EventHandler(this.ProjectsTile_Leave);
            this.pnlProjects.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlProjects_MouseClick);
            // 
            // txtCode
            // 
            this.txtCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCode.BackColor = System.Drawing.SystemColors.Window;
            this.txtCode.DisplayMask = null;
            this.txtCode.ErrorIconOnLeft = false;
            this.txtCode.Location = new System.Drawing.Point(260, 120);
            this.txtCode.MaskColor = System.Drawing.Color.Yellow;
            this.txtCode.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtCode.MaskedDecimalDigits = 0;
            this.txtCode.Name = "txtCode";
            this.txtCode.ReadOnly = true;
            this.txtCode.Required = false;
            this.txtCode.Size = new System.Drawing.Size(117, 20);
            this.txtCode.TabIndex = 137;
            this.txtCode.TabStop = false;
            // 
            // lblCode
            // 
            this.lblCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCode.Location = new System.Drawing.Point(198, 123);
            this.lblCode.Name = "lblCode";
            this.lblCode.Size = new System.Drawing.Size(57, 13);
            this.lblCode.TabIndex = 138;
            this.lblCode.Text = "Code";
            // 
            // pbScan
            // 
            this.pbScan.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbScan.Image = global::TelreTia.Common.Editors.Properties.Resources.document_icon_sm;
            this.pbScan.Location = new System.Drawing.Point(75, 4);
            this.pbScan.Name = "pbScan";
            this.pbScan.Size = new System.Drawing.Size(15, 17);
            this.pbScan.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbScan.TabIndex = 136;
            this.pbScan.TabStop = false;
            this.pbScan.Visible = false;
            this.pbScan.Click += new System.EventHandler(this.pbScan_Click);
            // 
            // txtProjectAddress2
            // 
            this.txtProjectAddress2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProjectAddress2.BackColor = System.Drawing.SystemColors.Window;
            this.txtProjectAddress2.DisplayMask = null;
            this.txtProjectAddress2.ErrorIconOnLeft = false;
            this.txtProjectAddress2.Location = new System.Drawing.Point(93, 74);
            this.txtProjectAddress2.MaskColor = System.Drawing.Color.Yellow;
            this.txtProjectAddress2.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtProjectAddress2.MaskedDecimalDigits = 0;
            this.txtProjectAddress2.Name = "txtProjectAddress2";
            this.txtProjectAddress2.ReadOnly = true;
            this.txtProjectAddress2.Required = false;
            this.txtProjectAddress2.Size = new System.Drawing.Size(284, 20);
            this.txtProjectAddress2.TabIndex = 134;
            this.txtProjectAddress2.TabStop = false;
            this.txtProjectAddress2.TextChanged += new System.EventHandler(this.EditableChanged);
            // 
            // lblProjectAddress2
            // 
            this.lblProjectAddress2.AutoSize = true;
            this.lblProjectAddress2.Location = new System.Drawing.Point(5, 77);
            this.lblProjectAddress2.Name = "lblProjectAddress2";
            this.lblProjectAddress2.Size = new System.Drawing.Size(54, 13);
            this.lblProjectAddress2.TabIndex = 135;
            this.lblProjectAddress2.Text = "Address 2";
            // 
            // txtPostNo
            // 
            this.txtPostNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPostNo.BackColor = System.Drawing.SystemColors.Window;
            this.txtPostNo.DisplayMask = null;
            this.txtPostNo.ErrorIconOnLeft = false;
            this.txtPostNo.Location = new System.Drawing.Point(93, 97);
            this.txtPostNo.MaskColor = System.Drawing.Color.Yellow;
            this.txtPostNo.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtPostNo.MaskedDecimalDigits = 0;
            this.txtPostNo.Name = "txtPostNo";
            this.txtPostNo.ReadOnly = true;
            this.txtPostNo.Required = false;
            this.txtPostNo.Size = new System.Drawing.Size(99, 20);
            this.txtPostNo.TabIndex = 130;
            this.txtPostNo.TabStop = false;
            // 
            // txtPostOffice
            // 
            this.txtPostOffice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPostOffice.BackColor = System.Drawing.SystemColors.Window;
            this.txtPostOffice.DisplayMask = null;
            this.txtPostOffice.ErrorIconOnLeft = false;
            this.txtPostOffice.Location = new System.Drawing.Point(260, 97);
            this.txtPostOffice.MaskColor = System.Drawing.Color.Yellow;
            this.txtPostOffice.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtPostOffice.MaskedDecimalDigits = 0;
            this.txtPostOffice.Name = "txtPostOffice";
            this.txtPostOffice.ReadOnly = true;
            this.txtPostOffice.Required = false;
            this.txtPostOffice.Size = new System.Drawing.Size(117, 20);
            this.txtPostOffice.TabIndex = 131;
            this.txtPostOffice.TabStop = false;
            // 
            // lblPostOffice
            // 
            this.lblPostOffice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPostOffice.Location = new System.Drawing.Point(198, 100);
            this.lblPostOffice.Name = "lblPostOffice";
            this.lblPostOffice.Size = new System.Drawing.Size(57, 13);
            this.lblPostOffice.TabIndex = 133;
            this.lblPostOffice.Text = "Post office";
            // 
            // lblPostNo
            // 
            this.lblPostNo.AutoSize = true;
            this.lblPostNo.Location = new System.Drawing.Point(5, 100);
            this.lblPostNo.Name = "lblPostNo";
            this.lblPostNo.Size = new System.Drawing.Size(45, 13);
            this.lblPostNo.TabIndex = 132;
            this.lblPostNo.Text = "Post No";
            // 
            // cmbProjectType
            // 
            this.cmbProjectType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbProjectType.AutoComplete = true;
            this.cmbProjectType.BackColor = System.Drawing.SystemColors.Window;
            this.cmbProjectType.DisplayMember = "ItemText";
            this.cmbProjectType.FormattingEnabled = true;
            this.cmbProjectType.GroupMember = "";
            this.cmbProjectType.Location = new System.Drawing.Point(192, 1);
            this.cmbProjectType.MaskColor = System.Drawing.Color.Yellow;
            this.cmbProjectType.MaxDropDownItems = 20;
            this.cmbProjectType.Name = "cmbProjectType";
            this.cmbProjectType.Required = false;
            this.cmbProjectType.Size = new System.Drawing.Size(185, 21);
            this.cmbProjectType.TabIndex = 1;
            this.cmbProjectType.ValueMember = "ItemValue";
            // 
            // projectQuickSelector
            // 
            this.projectQuickSelector.AutoShowSelector = true;
            this.projectQuickSelector.BackColor = System.Drawing.SystemColors.Info;
            this.projectQuickSelector.Criteria = "";
            this.projectQuickSelector.DisplayMask = null;
            this.projectQuickSelector.ErrorIconOnLeft = true;
            this.projectQuickSelector.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.projectQuickSelector.KeyPressDisabled = false;
            this.projectQuickSelector.Location = new System.Drawing.Point(93, 1);
            this.projectQuickSelector.MaskColor = System.Drawing.Color.Yellow;
            this.projectQuickSelector.Masked = TelreTia.Common.UIControls.Mask.None;
            this.projectQuickSelector.MaskedDecimalDigits = 0;
            this.projectQuickSelector.Name = "projectQuickSelector";
            this.projectQuickSelector.ObjectType = TelreTia.Common.Editors.Editors.Projects;
            this.projectQuickSelector.ParentObject = null;
            this.projectQuickSelector.QuickFilterColumns = "RefNo:int,Code:string,Name:string";
            this.projectQuickSelector.Required = false;
            this.projectQuickSelector.SelectedObject = null;
            this.projectQuickSelector.SelectedObjects = null;
            this.projectQuickSelector.SelectionTypes = TelreTia.Common.Editors.ObjectSelectionTypes.SingleObject;
            this.projectQuickSelector.ShowOnlyRefNo = true;
            this.projectQuickSelector.Size = new System.Drawing.Size(93, 22);
            this.projectQuickSelector.TabIndex = 0;
            this.projectQuickSelector.TextColumn = null;
            this.projectQuickSelector.TextChanged += new System.EventHandler(this.projectQuickSelector_TextChanged);
            // 
            // lblProject
            // 
            this.lblProject.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblProject.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProject.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblProject.Location = new System.Drawing.Point(0, 0);
            this.lblProject.Name = "lblProject";
            this.lblProject.Size = new System.Drawing.Size(120, 24);
            this.lblProject.TabIndex = 1;
            this.lblProject.Text = "Projects";
            this.lblProject.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblProject.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlProjects_MouseClick);
            // 
            // tsOrder
            // 
            this.tsOrder.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.tsOrder.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsOrder.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbExtraInfo});
            this.tsOrder.Location = new System.Drawing.Point(0, 0);
            this.tsOrder.Name = "tsOrder";
            this.tsOrder.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tsOrder.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.tsOrder.Size = new System.Drawing.Size(393, 25);
            this.tsOrder.TabIndex = 129;
            this.tsOrder.Text = "toolStrip1";
            this.tsOrder.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pnlProjects_MouseClick);
            // 
            // tsbExtraInfo
            // 
            this.tsbExtraInfo.ForeColor = System.Drawing.Color.White;
            this.tsbExtraInfo.Image = ((System.Drawing.Image)(resources.GetObject("tsbExtraInfo.Image")));
            this.tsbExtraInfo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbExtraInfo.Name = "tsbExtraInfo";
            this.tsbExtraInfo.Size = new System.Drawing.Size(48, 22);
            this.tsbExtraInfo.Text = "Info";
            this.tsbExtraInfo.Click += new System.EventHandler(this.tsbExtraInfo_Click);
            // 
            // lblProjectOrderTxt
            // 
            this.lblProjectOrderTxt.AutoSize = true;
            this.lblProjectOrderTxt.Location = new System.Drawing.Point(5, 123);
            this.lblProjectOrderTxt.Name = "lblProjectOrderTxt";
            this.lblProjectOrderTxt.Size = new System.Drawing.Size(47, 13);
            this.lblProjectOrderTxt.TabIndex = 128;
            this.lblProjectOrderTxt.Text = "Order txt";
            // 
            // txtProjectOrderTxt
            // 
            this.txtProjectOrderTxt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProjectOrderTxt.BackColor = System.Drawing.SystemColors.Window;
            this.txtProjectOrderTxt.DisplayMask = null;
            this.txtProjectOrderTxt.ErrorIconOnLeft = false;
            this.txtProjectOrderTxt.Location = new System.Drawing.Point(93, 120);
            this.txtProjectOrderTxt.MaskColor = System.Drawing.Color.Yellow;
            this.txtProjectOrderTxt.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtProjectOrderTxt.MaskedDecimalDigits = 0;
            this.txtProjectOrderTxt.Name = "txtProjectOrderTxt";
            this.txtProjectOrderTxt.ReadOnly = true;
            this.txtProjectOrderTxt.Required = false;
            this.txtProjectOrderTxt.Size = new System.Drawing.Size(99, 20);
            this.txtProjectOrderTxt.TabIndex = 5;
            this.txtProjectOrderTxt.TabStop = false;
            this.txtProjectOrderTxt.TextChanged += new System.EventHandler(this.txtProjectOrderTxt_TextChanged);
            // 
            // txtProjectName
            // 
            this.txtProjectName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProjectName.BackColor = System.Drawing.SystemColors.Window;
            this.txtProjectName.DisplayMask = null;
            this.txtProjectName.ErrorIconOnLeft = false;
            this.txtProjectName.Location = new System.Drawing.Point(93, 28);
            this.txtProjectName.MaskColor = System.Drawing.Color.Yellow;
            this.txtProjectName.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtProjectName.MaskedDecimalDigits = 0;
            this.txtProjectName.Name = "txtProjectName";
            this.txtProjectName.ReadOnly = true;
            this.txtProjectName.Required = false;
            this.txtProjectName.Size = new System.Drawing.Size(284, 20);
            this.txtProjectName.TabIndex = 2;
            this.txtProjectName.TabStop = false;
            this.txtProjectName.TextChanged += new System.EventHandler(this.EditableChanged);
            // 
            // lblProjectName
            // 
            this.lblProjectName.AutoSize = true;
            this.lblProjectName.Location = new System.Drawing.Point(5, 31);
            this.lblProjectName.Name = "lblProjectName";
            this.lblProjectName.Size = new System.Drawing.Size(35, 13);
            this.lblProjectName.TabIndex = 86;
            this.lblProjectName.Text = "Name";
            // 
            // txtProjectAddress1
            // 
            this.txtProjectAddress1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProjectAddress1.BackColor = System.Drawing.SystemColors.Window;
            this.txtProjectAddress1.DisplayMask = null;
            this.txtProjectAddress1.ErrorIconOnLeft = false;
            this.txtProjectAddress1.Location = new System.Drawing.Point(93, 51);
            this.txtProjectAddress1.MaskColor = System.Drawing.Color.Yellow;
            this.txtProjectAddress1.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtProjectAddress1.MaskedDecimalDigits = 0;
            this.txtProjectAddress1.Name = "txtProjectAddress1";
            this.txtProjectAddress1.ReadOnly = true;
            this.txtProjectAddress1.Required = false;
            this.txtProjectAddress1.Size = new System.Drawing.Size(284, 20);
            this.txtProjectAddress1.TabIndex = 3;
            this.txtProjectAddress1.TabStop = false;
            this.txtProjectAddress1.TextChanged += new System.EventHandler(this.EditableChanged);
            // 
            // lblProjectAddress1
            // 
            this.lblProjectAddress1.AutoSize = true;
            this.lblProjectAddress1.Location = new System.Drawing.Point(5, 54);
            this.lblProjectAddress1.Name = "lblProjectAddress1";
            this.lblProjectAddress1.Size = new System.Drawing.Size(54, 13);
            this.lblProjectAddress1.TabIndex = 125;
            this.lblProjectAddress1.Text = "Address 1";
            // 
            // cmProjects
            // 
            this.cmProjects.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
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
            this.cmProjects.Size = new System.Drawing.Size(156, 192);
            // 
            // tsmiSelect
            // 
            this.tsmiSelect.Image = global::TelreTia.Common.Editors.Properties.Resources.Documents_Down;
            this.tsmiSelect.Name = "tsmiSelect";
            this.tsmiSelect.Size = new System.Drawing.Size(155, 22);
            this.tsmiSelect.Text = "Select";
            this.tsmiSelect.Click += new System.EventHandler(this.tsmiSelect_Click);
            // 
            // tsmiAdd
            // 
            this.tsmiAdd.Image = global::TelreTia.Common.Editors.Properties.Resources.document_add;
            this.tsmiAdd.Name = "tsmiAdd";
            this.tsmiAdd.Size = new System.Drawing.Size(155, 22);
            this.tsmiAdd.Text = "Add New";
            this.tsmiAdd.Click += new System.EventHandler(this.tsmiAdd_Click);
            // 
            // tsmiEdit
            // 
            this.tsmiEdit.Image = global::TelreTia.Common.Editors.Properties.Resources.document_edit;
            this.tsmiEdit.Name = "tsmiEdit";
            this.tsmiEdit.Size = new System.Drawing.Size(155, 22);
            this.tsmiEdit.Text = "Edit";
            this.tsmiEdit.Click += new System.EventHandler(this.tsmiEdit_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(152, 6);
            // 
            // tsmiClearProject
            // 
            this.tsmiClearProject.Image = global::TelreTia.Common.Editors.Properties.Resources.clear1;
            this.tsmiClearProject.Name = "tsmiClearProject";
            this.tsmiClearProject.Size = new System.Drawing.Size(155, 22);
            this.tsmiClearProject.Text = "Clear Project";
            this.tsmiClearProject.Click += new System.EventHandler(this.tsmiClearProject_Click);
            // 
            // tsmiClearAll
            // 
            this.tsmiClearAll.Image = global::TelreTia.Common.Editors.Properties.Resources.clear_weighing;
            this.tsmiClearAll.Name = "tsmiClearAll";
            this.tsmiClearAll.Size = new System.Drawing.Size(155, 22);
            this.tsmiClearAll.Text = "Clear Weighing";
            this.tsmiClearAll.Click += new System.EventHandler(this.tsmiClearAll_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(152, 6);
            // 
            // tsmiMediaAdd
            // 
            this.tsmiMediaAdd.Image = global::TelreTia.Common.Editors.Properties.Resources.add_document;
            this.tsmiMediaAdd.Name = "tsmiMediaAdd";
            this.tsmiMediaAdd.Size = new System.Drawing.Size(155, 22);
            this.tsmiMediaAdd.Text = "Add Document";
            this.tsmiMediaAdd.Click += new System.EventHandler(this.tsmiMediaAdd_Click);
            // 
            // tsmiMediaScan
            // 
            this.tsmiMediaScan.Image = global::TelreTia.Common.Editors.Properties.Resources.add_scan;
            this.tsmiMediaScan.Name = "tsmiMediaScan";
            this.tsmiMediaScan.Size = new System.Drawing.Size(155, 22);
            this.tsmiMediaScan.Text = "Add Scan";
            this.tsmiMediaScan.Click += new System.EventHandler(this.tsmiMediaScan_Click);
            // 
            // tsmiMediaView
            // 
            this.tsmiMediaView.Image = global::TelreTia.Common.Editors.Properties.Resources.display;
            this.tsmiMediaView.Name = "tsmiMediaView";
            this.tsmiMediaView.Size = new System.Drawing.Size(155, 22);
            this.tsmiMediaView.Text = "View Media";
            this.tsmiMediaView.Click += new System.EventHandler(this.tsmiMediaView_Click);
            // 
            // OrderProject
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlProjects);
            this.Name = "OrderProject";
            this.Size = new System.Drawing.Size(395, 148);
            this.pnlProjects.ResumeLayout(false);
            this.pnlProjects.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbScan)).EndInit();
            this.tsOrder.ResumeLayout(false);
            this.tsOrder.PerformLayout();
            this.cmProjects.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
