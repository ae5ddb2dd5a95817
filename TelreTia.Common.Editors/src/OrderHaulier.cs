/*
 * Shows and edits the haulier of an order, which is chosen through a quick selector limited to
 * clients with status 4 to 7. Assigning Order fills the controls. A selection writes the haulier's
 * name and addresses onto the order, then checks it against the order's department and the current
 * date. When the haulier is editable, typing in its text boxes writes back to the order. A
 * right-click context menu covers selection, clearing and attachments, and the document icon
 * appears only when saved media exist for the haulier.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.UIControls;

namespace TelreTia.Common.Editors
{
	public partial class OrderHaulier : UserControl, IUICustomize
	{
		/// <summary>
		/// Raised after a haulier selection passes both checks, and on each edit of the name or
		/// address boxes.
		/// </summary>
		public event EventHandler ObjectChanged;

		/// <summary>
		/// Nearly every member dereferences this without a null check, so Order must be assigned
		/// before the control is used.
		/// </summary>
		Order m_Order = null;

		public OrderHaulier()
		{
			InitializeComponent();
		}

		public Order Order
		{
			get { return m_Order; }
			set
			{
				m_Order = value;

				// HaulierChanged is detached while the selector is loaded, so loading does not run
				// validation or raise ObjectChanged; it is attached again afterwards.
				haulierQuickSelector.SelectedObjectChanged -= new EventHandler(HaulierChanged);
				haulierQuickSelector.ParentObject = m_Order.Department.Company;
				AddRestrictionsOnDepartment();
				ObjectToControl();
				haulierQuickSelector.SelectedObjectChanged += new EventHandler(HaulierChanged);

				// The control is disabled if any one of three conditions holds: the project type
				// disables the haulier, weighing types are used with a new project type, or the
				// vehicle owner acts as hauler.
				this.Enabled = !m_Order.ProjectType.DisableHaulier;
				if (EDLibrary.UseWeighingType && m_Order.ProjectType.IsNew) this.Enabled = false;
				if (BOLibrary.VehicleOwnerAsHauler) this.Enabled = false;
			}
		}

		private void AddRestrictionsOnDepartment()
		{
		}

		private void ObjectToControl()
		{
			// EditableChanged is detached so that filling the boxes from the haulier record does
			// not copy text onto the order or raise ObjectChanged.
			txtHaulierName.TextChanged -= new EventHandler(EditableChanged);
			txtHaulierAddress1.TextChanged -= new EventHandler(EditableChanged);
			txtHaulierAddress2.TextChanged -= new EventHandler(EditableChanged);

			haulierQuickSelector.SelectedObject = m_Order.Haulier;
			txtHaulierName.Text = m_Order.Haulier.Name;
			txtHaulierAddress1.Text = m_Order.Haulier.Address1;
			txtHaulierAddress2.Text = m_Order.Haulier.Address2;

			// The boxes are read-only and skipped by Tab unless the haulier record is Editable.
			txtHaulierName.ReadOnly = txtHaulierAddress1.ReadOnly = txtHaulierAddress2.ReadOnly = !m_Order.Haulier.Editable;
			txtHaulierName.TabStop = txtHaulierAddress1.TabStop = txtHaulierAddress2.TabStop = m_Order.Haulier.Editable;

			txtHaulierName.TextChanged += new EventHandler(EditableChanged);
			txtHaulierAddress1.TextChanged += new EventHandler(EditableChanged);
			txtHaulierAddress2.TextChanged += new EventHandler(EditableChanged);

			pbScan.Visible = MediaEnabled;
		}

		private void HaulierChanged(object sender, EventArgs e)
		{
			// Detached for the whole method so that setting SelectedObject to null below cannot
			// re-enter it; each branch attaches it again.
			haulierQuickSelector.SelectedObjectChanged -= new EventHandler(HaulierChanged);
			m_Order.Haulier = (Client)haulierQuickSelector.SelectedObject;
			m_Order.HaulierName = m_Order.Haulier.Name;
			m_Order.HaulierAddress1 = m_Order.Haulier.Address1;
			m_Order.HaulierAddress2 = m_Order.Haulier.Address2;

			// New hauliers skip both checks. A failed check clears the order's haulier and the
			// selector and moves focus back.
			if (!m_Order.Haulier.IsNew && !m_Order.Haulier.IsValidOnDepartment(m_Order.Department))
			{
				MessageBox.Show(m_Order.Haulier.ToString() + " - " + Properties.Resources.InvalidSelectionOnDepartment,
					Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				m_Order.Haulier = null;
				haulierQuickSelector.SelectedObject = null;
				haulierQuickSelector.Focus();
				haulierQuickSelector.SelectedObjectChanged += new EventHandler(HaulierChanged);
			}
			else if (!m_Order.Haulier.IsNew && !m_Order.Haulier.IsValidOnDate(DateTime.Now))
			{
				m_Order.Haulier = null;
				haulierQuickSelector.SelectedObject = null;
				MessageBox.Show(Properties.Resources.InvalidSelectionCheckSchedule,
					Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				haulierQuickSelector.Focus();
				haulierQuickSelector.SelectedObjectChanged += new EventHandler(HaulierChanged);
			}
			else
			{
				// Refreshes the boxes before ObjectChanged is raised, so listeners see the new
				// haulier's text.
				ObjectToControl();

				if (ObjectChanged != null) ObjectChanged(this, null);
				haulierQuickSelector.SelectedObjectChanged += new EventHandler(HaulierChanged);
			}

		}

		public event MessageEventHandler ShowMessage;

		#region IUICustomize Members

		public void UpdateLanguage()
		{
			// A non-empty Text overrides the caption. Otherwise "Payer" is shown when the
			// application is not the weighing system and either public weighing is on or the
			// department is a junkyard; in every other case "Haulier" is shown.
			lblHaulier.Text = string.IsNullOrEmpty(this.Text) ?
				(EDLibrary.CurrentApplication != TelreTiaApplications.WeighingSystem && (EDLibrary.PublicWeighing || m_Order.Department.BusinessType == BusinessTypes.Junkyard) ?
				Properties.Resources.Payer : Properties.Resources.Haulier) : this.Text;

			lblAddress1.Text = Properties.Resources.Address1;
			lblAddress2.Text = Properties.Resources.Address2;
			
			tsmiSelect.Text = Properties.Resources.Select;
			tsmiAdd.Text = Properties.Resources.Add;
			tsmiEdit.Text = Properties.Resources.Modify;
			tsmiClearHauler.Text = Properties.Resources.Clear;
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

		#endregion

		internal void DisableInputControls(bool disabled)
		{
			this.haulierQuickSelector.Enabled = !disabled;
			
			// Only ReadOnly changes here; TabStop keeps the value set by ObjectToControl.
			txtHaulierName.ReadOnly = txtHaulierAddress1.ReadOnly = txtHaulierAddress2.ReadOnly = disabled || !m_Order.Haulier.Editable;
		}

		private void pbScan_Click(object sender, EventArgs e)
		{
			// Opens the media list filtered to records related to this haulier's ID, then
			// re-checks the icon because attachments may have changed.
			Selector.ShowSelector(Editors.Media, null, null, true, false, true,
				"RelateType = 'Hauler' AND RelateID = " + m_Order.Haulier.ID.ToString());

			pbScan.Visible = MediaEnabled;
		}

		private void haulierQuickSelector_TextChanged(object sender, EventArgs e)
		{
			pbScan.Visible = MediaEnabled;
		}

		private void tsmiMediaView_Click(object sender, EventArgs e)
		{
			Selector.ShowSelector(Editors.Media, null, null, true, false, true,
				"RelateType = 'Hauler' AND RelateID = " + m_Order.Haulier.ID.ToString());

			pbScan.Visible = MediaEnabled;
		}

		private void tsmiMediaScan_Click(object sender, EventArgs e)
		{
			TelreTia.Common.Scanners.Scanner scanner = new Scanners.Scanner();
			// The SDK is unloaded before it is loaded. If LoadSDK returns false, nothing is shown.
			scanner.UnLoadSdk();

			if (scanner.LoadSDK())
			{
				if (scanner.GetScannerName() != String.Empty)
				{
					TelreTia.Common.Scanners.ScannerForm scannerForm = new Scanners.ScannerForm("Hauler", Order.Haulier.Name);
					Point loc = new Point(500, 100);
					scannerForm.BoundsEx = new Rectangle(loc, new Size(465, 282));
					DialogResult result = scannerForm.ShowDialog(this);
					if (result == DialogResult.OK)
					{
						// Setting this flag lets MediaEnabled query the database and show the
						// icon.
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

		private void tsmiMediaAdd_Click(object sender, EventArgs e)
		{
			FileSaver saver = new FileSaver(m_Order, m_Order.Haulier);
			DialogResult result = saver.ShowDialog();
			if (result == DialogResult.OK)
			{
				EDLibrary.AttachmentsUsed = true;
				pbScan.Visible = MediaEnabled;
			}
		}

		private void EditableChanged(object sender, EventArgs e)
		{
			// All three boxes are copied, whichever one changed.
			m_Order.HaulierName = txtHaulierName.Text;
			m_Order.HaulierAddress1 = txtHaulierAddress1.Text;
			m_Order.HaulierAddress2 = txtHaulierAddress2.Text;

			if (ObjectChanged != null) ObjectChanged(this, new EventArgs());
		}

		private void tsmiClearAll_Click(object sender, EventArgs e)
		{
			try
			{
				// Errors from starting a new order are shown as a warning and not rethrown.
				EDLibrary.EditedOrdersCollections.AddNewOrder();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void tsmiClearHauler_Click(object sender, EventArgs e)
		{
			haulierQuickSelector.ClearData();
		}

		private void tsmiEdit_Click(object sender, EventArgs e)
		{
			haulierQuickSelector.EditFromContectMenu();
		}

		private void tsmiAdd_Click(object sender, EventArgs e)
		{
			haulierQuickSelector.AddFromContextMenu();
		}

		private void tsmiSelect_Click(object sender, EventArgs e)
		{
			// The icon is re-checked after selecting, since the haulier may have changed.
			haulierQuickSelector.SelectFromContextMenu();
			pbScan.Visible = MediaEnabled;
		}

		/// <summary>
		/// Also wired to the title label. Item states are recomputed on every click. Select and Add
		/// need an order that is not Closed. Edit and Clear also need a saved haulier. Adding media
		/// needs a saved haulier whatever the status. The menu opens only on a right click.
		/// </summary>
		private void pnlHaulier_MouseClick(object sender, MouseEventArgs e)
		{
			if (m_Order != null)
			{
				tsmiSelect.Enabled = tsmiAdd.Enabled = m_Order.Status != OrderStatuses.Closed;
				tsmiEdit.Enabled = tsmiClearHauler.Enabled = m_Order.Status != OrderStatuses.Closed && !m_Order.Haulier.IsNew;
				tsmiMediaAdd.Enabled = tsmiMediaScan.Enabled = !m_Order.Haulier.IsNew;
				tsmiMediaView.Enabled = MediaEnabled;

				if (e.Button == MouseButtons.Right)
					cmHauler.Show(this, e.X, e.Y);
			}
		}

		private bool MediaEnabled
		{
			get
			{
				// The terms are evaluated left to right and stop at the first false one, so the
				// database is queried only when attachments are in use and the haulier is saved.
				// For haulier ID 42 the criteria become "RecordDeleted = 0 AND RelateType =
				// 'Hauler' AND RelateID = 42".
				return EDLibrary.AttachmentsUsed && !m_Order.Haulier.IsNew &&
					 Engine.Exists("Media", "RecordDeleted = 0 AND RelateType = 'Hauler' AND RelateID = " + m_Order.Haulier.ID.ToString());
			}
		}
	}
}
