/*
 * A WinForms user control that shows an Order's supplier project with its ordered, delivered and
 * missing quantities and its weighing counts. Only the project selector and the order text are
 * editable. Setting Order narrows the selector's Criteria, fills the controls through
 * ObjectToControl, and then refreshes the labels. Picking a project runs ProjectChanged, which
 * stores the project on the order, reacts to the project type's Reaction, refills the controls and
 * raises ObjectChanged. Both paths detach ProjectChanged while code assigns SelectedObject, so
 * that assignment is not handled as a user pick.
 */
using System;
using System.Windows.Forms;
using TelreTia.Common.DBEngine;
using UIControls = TelreTia.Common.UIControls;
using TelreTia.Common.BusinessObjects;
using DropDowns = TelreTia.Common.DDL;
using Resources = TelreTia.Common.Editors.Properties.Resources;
using UIComp = TelreTia.Common.UIControls;
using TelreTia.Common.UIControls;

namespace TelreTia.Common.Editors
{
	public partial class OrderProjectSupplierOrderedQuantity : UserControl, IUICustomize
	{
		private Order m_Order = null;

		public event System.EventHandler ObjectChanged;

		public OrderProjectSupplierOrderedQuantity()
		{
			InitializeComponent();
		}

		public Order Order
		{
			get
			{
				return m_Order;
			}
			set
			{
				m_Order = value;
				// Detached before ObjectToControl assigns SelectedObject, and reattached only
				// after it.
				this.projectQuickSelector.SelectedObjectChanged -= new System.EventHandler(this.ProjectChanged);

				// Only the weighing system in a commercial department filters by supplier. A new
				// supplier project with supplier ID 7 gives "(ProjectSupplierID = 7)". An existing
				// project narrows the list to that project's own ID.
				if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem &&
					BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Commercial)
				{
					if (m_Order.SupplierProject.IsNew)
						this.projectQuickSelector.Criteria = "(ProjectSupplierID = " + m_Order.Supplier.ID.ToString() + ")";
					else
						this.projectQuickSelector.Criteria = "(ProjectID = " + m_Order.SupplierProject.ID.ToString() + ")";
				}
				else
				{
					this.projectQuickSelector.Criteria = "ProjectID IS NULL";
				}

				this.ObjectToControl();
				this.projectQuickSelector.SelectedObjectChanged += new System.EventHandler(this.ProjectChanged);
				this.UpdateLanguage();
			}
		}

		private void ObjectToControl()
		{
			// Overrides the designer's two decimals with the default unit's decimals for all four
			// quantity fields.
			this.txtOrdered.MaskedDecimalDigits =
			this.txtDelivered.MaskedDecimalDigits =
			this.txtMissing.MaskedDecimalDigits =
			this.txtAverage.MaskedDecimalDigits = EDLibrary.DefaultUnitDecimals;

			TelreTia.Common.BusinessObjects.Unit lUnit = new TelreTia.Common.BusinessObjects.Unit();
			// The "ProjectMU" setting's Value must parse as an int unit ID, or int.Parse throws.
			// The quantities are converted from the default unit into that unit.
			AppSetting appSetting = DBAccess.GetAppSetting("ProjectMU", BOLibrary.CurrentMU,
				null, BOLibrary.CurrentDepartment, null);
			lUnit.Read(int.Parse(appSetting.Value));

			this.projectQuickSelector.SelectedObject = m_Order.SupplierProject;
			this.txtOrderTxt.Text = m_Order.OrderTxt;
			this.txtProjectName.Text = m_Order.SupplierProject.Name;
			this.txtOrdered.Text = BOLibrary.WeightFromDefaultToUnit(
				m_Order.SupplierProject.OrderedQuantity, lUnit).ToString();
			decimal lDelivered = m_Order.SupplierProject.DeliveredQuantity;
			this.txtDelivered.Text = BOLibrary.WeightFromDefaultToUnit(lDelivered, lUnit).ToString();
			// The difference is taken before conversion, so ordered 10 and delivered 4 show 6, and
			// over-delivery shows a negative number.
			this.txtMissing.Text = BOLibrary.WeightFromDefaultToUnit(
				m_Order.SupplierProject.OrderedQuantity - lDelivered, lUnit).ToString();
			this.txtWeighingsCount.Text = m_Order.SupplierProject.WeighingsCompletedCount.ToString();
			this.txtAverage.Text = BOLibrary.WeightFromDefaultToUnit(
				m_Order.SupplierProject.AverageWeight, lUnit).ToString();
			this.txtInProgress.Text = m_Order.SupplierProject.WeighingsInProgressCount.ToString();
			this.txtLeft.Text = m_Order.SupplierProject.WeighingsLeftCount.ToString();
		}

		private void ControlToObject()
		{
			// The order text is written back only when the department's special type is not
			// Agriculture.
			if (m_Order.Department.SpecialType != SpecialTypes.Agriculture)
				m_Order.OrderTxt = this.txtOrderTxt.Text;
		}

		/// <summary>
		/// Copies the text to the order, then notifies listeners with null event args.
		/// </summary>
		private void txtProjectOrderTxt_TextChanged(object sender, System.EventArgs e)
		{
			this.ControlToObject();
			if (ObjectChanged != null)
				ObjectChanged(this, null);
		}

		private void ProjectChanged(object sender, System.EventArgs e)
		{
			projectQuickSelector.SelectedObjectChanged -= new System.EventHandler(this.ProjectChanged);
			// The pick is stored on the order before the Reaction check, so that check reads the
			// newly chosen project's type.
			m_Order.SupplierProject = (Project)this.projectQuickSelector.SelectedObject;

			// Reaction 1 only informs and keeps the choice; reaction 2 stops and clears both the
			// order's supplier project and the selector.
			if (m_Order.SupplierProject.ProjectType.Reaction == 1)
			{
				MessageBox.Show(m_Order.SupplierProject.ProjectType.Remarks, Resources.ProjectMessage, MessageBoxButtons.OK
					, MessageBoxIcon.Information);
			}
			else if (m_Order.SupplierProject.ProjectType.Reaction == 2)
			{
				MessageBox.Show(Resources.ProjectFullStopMessage, Resources.ProjectFullStop, MessageBoxButtons.OK
					, MessageBoxIcon.Stop);
				m_Order.SupplierProject = null;
				this.projectQuickSelector.SelectedObject = null;
			}

			// Refills every field from the order, including the cleared selection after a reaction
			// of 2.
			ObjectToControl();

			if (ObjectChanged != null)
				ObjectChanged(this, null);

			projectQuickSelector.SelectedObjectChanged += new System.EventHandler(this.ProjectChanged);
		}

		#region IUICustomize Members

		public event TelreTia.Common.Editors.MessageEventHandler ShowMessage;

		public void UpdateLanguage()
		{
			// The header uses the control's own Text when set, and otherwise the resource title.
			this.lblProject.Text = String.IsNullOrEmpty(this.Text) ? Resources.Project : this.Text;
			this.lblProjectName.Text = Resources.Name;
			this.lblOrderedDelivered.Text = Resources.OrderedDelivered;
			this.lblMissing.Text = Resources.Missing;
			this.lblWeighingsCountAverage.Text = Resources.WeighingsCountAverage;
			this.lblInProgressLeft.Text = Resources.InProgressLeft;
			this.lblOrderTxt.Text = Resources.OrderTxt;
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
		/// Only the two editable controls are toggled, because the designer already makes the
		/// quantity fields read-only.
		/// </summary>
		internal void DisableInputControls(bool disabled)
		{
			this.projectQuickSelector.Enabled =
			this.txtOrderTxt.Enabled = !disabled;
		}
	}
}
