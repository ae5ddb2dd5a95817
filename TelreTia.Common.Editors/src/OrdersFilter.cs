/*
 * Builds a SQL condition string for an orders list from this control's checkboxes, number ranges,
 * period combo and free-text box, and raises the filter-changed event when they change. Both
 * constructors run Init, which creates the designer controls, records the starting size and fills
 * the period combo. Filter is rebuilt from the current control state on every read. Checkbox and
 * combo changes notify at once through CheckedChanged, while typing in the search box is held back
 * by a 750 ms timer before notifying.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using TelreTia.Common.UIControls;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.Editors.Properties;

namespace TelreTia.Common.Editors
{
	public partial class OrdersFilter : DefaultFilter
	{
		public OrdersFilter()
		{
			Init();
		}

		public OrdersFilter(PersistentObject parentObject)
			: base(parentObject)
		{
			Init();
		}

		private void Init()
		{
			InitializeComponent();
			// The size is read right after InitializeComponent, so OriginalSize reports the
			// designer layout of 252x158 rather than any later resize.
			m_originalSize = this.Size;
			LoadCombo();

			// The "to" boxes start disabled and are only enabled by the "from" handlers, so
			// locking the "from" boxes keeps both ranges unavailable; LoadCombo also forces the
			// period to Today under the same flag.
			if (EDLibrary.DisableOrdersFilterForNonAdminUsers)
			{
				cboPeriod.Enabled = false;
				txtWeighingNoFrom.Enabled = false;
				txtTicketNoFrom.Enabled = false;
			}
		}

		private void LoadCombo()
		{
			// The handler is detached while the data source is replaced, because rebinding changes
			// SelectedIndex and would otherwise raise FilterChanged during construction or a
			// language refresh.
			cboPeriod.SelectedIndexChanged -= new EventHandler(CheckedChanged);
			// On first load this is -1 and falls back to 0; on a language refresh the earlier
			// period stays selected.
			int selectedIndex = cboPeriod.SelectedIndex;
			System.Collections.ArrayList al = new System.Collections.ArrayList();

			// Item values 0 to 9 line up with the SelectedIndex cases in Filter, so reordering
			// these items changes which period condition applies.
			al.Add(new ACComboBoxItem(0, Resources.Today));
			al.Add(new ACComboBoxItem(1, Resources.Yesterday));
			al.Add(new ACComboBoxItem(2, Resources.ThisWeek));
			al.Add(new ACComboBoxItem(3, Resources.LastWeek));
			al.Add(new ACComboBoxItem(4, Resources.ThisMonth));
			al.Add(new ACComboBoxItem(5, Resources.LastMonth));
			al.Add(new ACComboBoxItem(6, Resources.ThisYear));
			al.Add(new ACComboBoxItem(7, Resources.LastYear));
			al.Add(new ACComboBoxItem(8, Resources.All));
			al.Add(new ACComboBoxItem(9, Resources.None));

			cboPeriod.DataSource = al;
			cboPeriod.SelectedIndex = (selectedIndex == -1 ? 0 : selectedIndex);
			cboPeriod.SelectedIndexChanged += new EventHandler(CheckedChanged);

			if (EDLibrary.DisableOrdersFilterForNonAdminUsers)
				cboPeriod.SelectedIndex = 0;
		}

		public override string Filter
		{
			get
			{
				StringBuilder filterString = new StringBuilder();
				// Without a parent nothing is appended and the getter returns null; ParentObject
				// must be a Department, or the casts below throw.
				if (ParentObject != null)
				{
					// Set when an ID or ticket number is given; then only the department clause is
					// added, and the status checkboxes, Top 100 and period are skipped.
					bool weighingNo = false;

					if (txtWeighingNoFrom.Text.Trim().Length > 0 | txtWeighingNoTo.Text.Trim().Length > 0)
					{
						// For example, From 10 and To 20 give " ID Between 10 AND 20", and From 10
						// alone gives " ID  = 10".
						filterString.Append(" ID " + (txtWeighingNoTo.Text.Trim().Length > 0
							? "Between " + SqlLiteral(txtWeighingNoFrom.Text) + " AND " + SqlLiteral(txtWeighingNoTo.Text)
							: " = " + SqlLiteral(txtWeighingNoFrom.Text)));
						weighingNo = true;
					}

					if (txtTicketNoFrom.Text.Trim().Length > 0 | txtTicketNoTo.Text.Trim().Length > 0)
					{
						// The AND prefix is added only when an ID condition was already written.
						filterString.Append((filterString.Length > 0 ? " AND " : string.Empty) + " DepRunningNo " + (txtTicketNoTo.Text.Trim().Length > 0
							? "Between " + SqlLiteral(txtTicketNoFrom.Text) + " AND " + SqlLiteral(txtTicketNoTo.Text)
							: " = " + SqlLiteral(txtTicketNoFrom.Text)));
						weighingNo = true;
					}

					if (weighingNo)
					{
						if (chkAllDepartments.Checked)
						{
							// With departments 3 and 5 this builds "3,5," and the trailing comma
							// is trimmed, giving "DepartmentID IN (3,5)".
							GenericCollection deps = ((Department)ParentObject).Company.GetDepartments(EDLibrary.CurrentUser);
							string depIDList = string.Empty;

							foreach (Department dep in deps)
								depIDList += dep.ID.ToString() + ",";

							filterString.Append(" AND DepartmentID IN (" + depIDList.TrimEnd(',') + ")");
						}
						else
							filterString.Append(" AND DepartmentID = " + ((Department)ParentObject).ID.ToString());
					}
					else
					{
						if (chkAllDepartments.Checked)
						{
							GenericCollection deps = ((Department)ParentObject).Company.GetDepartments(EDLibrary.CurrentUser);
							string depIDList = string.Empty;

							foreach (Department dep in deps)
								depIDList += dep.ID.ToString() + ",";

							// In this branch the department clause opens the string, so it has no
							// leading AND.
							filterString.Append("DepartmentID IN (" + depIDList.TrimEnd(',') + ")");
						}
						else
							filterString.Append("DepartmentID = " + ((Department)ParentObject).ID.ToString());

						if (chkNotFinished.Checked) filterString.Append(" AND xxx1");
						if (chkOnHold.Checked) filterString.Append(" AND xxx2");
						if (chkPredefined.Checked) filterString.Append(" AND xxx3");
						if (chkTop100.Checked) filterString.Append(" TOP100");

						// Index 8 adds no date condition. Every other case keeps rows whose Status
						// is not 2 and limits status-2 rows by the day, week, month or year
						// difference between S2_DateTime and today; 0 means the current unit and 1
						// the previous one.
						switch (cboPeriod.SelectedIndex)
						{
							case 0:
								filterString.Append(" AND (Status <> 2 OR Datediff(d, S2_DateTime, getdate()) = 0)");
								break;
							case 1:
								filterString.Append(" AND (Status <> 2 OR Datediff(d, S2_DateTime, getdate()) = 1)");
								break;
							case 2:
								filterString.Append(" AND (Status <> 2 OR Datediff(ww, S2_DateTime, getdate()) = 0)");
								break;
							case 3:
								filterString.Append(" AND (Status <> 2 OR Datediff(ww, S2_DateTime, getdate()) = 1)");
								break;
							case 4:
								filterString.Append(" AND (Status <> 2 OR Datediff(m, S2_DateTime, getdate()) = 0)");
								break;
							case 5:
								filterString.Append(" AND (Status <> 2 OR Datediff(m, S2_DateTime, getdate()) = 1)");
								break;
							case 6:
								filterString.Append(" AND (Status <> 2 OR Datediff(yy, S2_DateTime, getdate()) = 0)");
								break;
							case 7:
								filterString.Append(" AND (Status <> 2 OR Datediff(yy, S2_DateTime, getdate()) = 1)");
								break;
							case 9:
								filterString.Append(" AND (Status <> 2 OR Datediff(yy, S2_DateTime, getdate()) = 1000)");
								break;
						}
					}

					if (txtSearchBox.Text.Trim().Length > 0)
					{
						// Apostrophes are removed and terms are split on '+'. Each term adds its
						// own AND group, so all terms must match; "smith+42" adds a name LIKE
						// group and a reference-number group.
						string[] split = txtSearchBox.Text.Replace("'", string.Empty).Split(new string[] { "+" }, StringSplitOptions.RemoveEmptyEntries);

						foreach (string filter in split)
						{
							string actFilter = filter.Trim();
							if (!EDLibrary.IsNumeric(actFilter))
								filterString.Append(" AND (ClientName LIKE '%" + actFilter + "%' OR SupplierName LIKE '%" + actFilter + "%' OR ProjectName LIKE '%" + actFilter + "%' OR ProjectCode LIKE '%" + actFilter + "%' OR ProductName LIKE '%" + actFilter + "%' OR VehicleRegNo LIKE '%" + actFilter + "%'");
							else
							{
								// A numeric term is compared unquoted against the reference-number
								// columns, but quoted against ProjectCode.
								string numFilter = SqlLiteral(actFilter);
								filterString.Append(" AND (ClientRefNo = " + numFilter + " OR SupplierRefNo = " + numFilter + " OR ProjectRefNo = " + numFilter + " OR ProjectCode = '" + actFilter + "' OR ProductRefNo = " + numFilter + " OR VehicleRefNo = " + numFilter + " OR CardRefNo = " + numFilter);
							}

							// The group opened above stays open for the external-order test and
							// the optional HardwoodIn clause, and is closed at the end.
							filterString.Append(" OR EXISTS (SELECT * FROM ExternalOrders WHERE ExternalOrderID = ExternalOrders.ID AND OrderNo = '" + actFilter + "')");

							if ((string.Compare(TelreTia.Common.BusinessObjects.BOLibrary.CurrentDepartment.BusinessType.ToString(), BusinessTypes.HardwoodIn.ToString()) == 0))
								filterString.Append(" OR DeclarationHW LIKE '%" + actFilter + "%'");

							filterString.Append(")");
						}
					}
				}
				// An empty builder is reported as null, not as an empty string.
				return filterString.Length == 0 ? null : filterString.ToString();
			}
		}

		private static string SqlLiteral(string value)
		{
			// A null value is treated as empty, so it ends up as an empty quoted string.
			string text = (value ?? string.Empty).Trim();
			decimal number;
			// Numbers are written unquoted in invariant form, so " 12 " becomes 12 and "1e3"
			// becomes 1000; anything else is quoted with inner quotes doubled, so O'Hara becomes
			// 'O''Hara'.
			if (decimal.TryParse(text, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent, CultureInfo.InvariantCulture, out number))
				return number.ToString(CultureInfo.InvariantCulture);
			return "'" + text.Replace("'", "''") + "'";
		}

		public override Size OriginalSize
		{
			get { return m_originalSize; }
		}

		public override void ClearFilter()
		{
			base.ClearFilter();
			// Each assignment can raise CheckedChanged, clearing the search text restarts the
			// debounce timer, and clearing the "from" boxes clears and disables the "to" boxes
			// through their handlers.
			chkTop100.Checked = true;
			chkAllDepartments.Checked = false;
			chkNotFinished.Checked = chkOnHold.Checked = chkPredefined.Checked = true;
			txtWeighingNoFrom.Text = txtWeighingNoTo.Text = txtTicketNoFrom.Text = txtTicketNoTo.Text = txtSearchBox.Text = null;
			cboPeriod.SelectedIndex = 0;
		}

		private void txtWeighingNoFrom_TextChanged(object sender, EventArgs e)
		{
			// The upper bound is usable only while a lower bound exists; clearing the lower bound
			// also empties the upper one.
			if (txtWeighingNoFrom.Text.Trim().Length == 0)
			{
				txtWeighingNoTo.Clear();
				txtWeighingNoTo.Enabled = false;
			}
			else
				txtWeighingNoTo.Enabled = true;
		}

		private void txtTicketNoFrom_TextChanged(object sender, EventArgs e)
		{
			if (txtTicketNoFrom.Text.Trim().Length == 0)
			{
				txtTicketNoTo.Clear();
				txtTicketNoTo.Enabled = false;
			}
			else
				txtTicketNoTo.Enabled = true;
		}


		public override void UpdateLanguage()
		{
			chkTop100.Text = Resources.Top100;
			chkAllDepartments.Text = Resources.AllDepartments;
			chkNotFinished.Text = Resources.NotFinished;
			chkOnHold.Text = Resources.OnHold;
			chkPredefined.Text = Resources.Predefined;
			lblPeriod.Text = Resources.Period;
			lblWeighingNo.Text = "ID";
			lblTicketNo.Text = Resources.TicketNo;
			lblSearch.Text = Resources.Filter;

			// LoadCombo rebuilds the period items with the new resource texts and keeps the
			// current index.
			LoadCombo();
			base.UpdateLanguage();
			// The ID boxes accept only positive integers unless CurrentRemoteOrder is set, in
			// which case any text is allowed.
			txtWeighingNoFrom.Masked = txtWeighingNoTo.Masked = ((EDLibrary.CurrentRemoteOrder == null) ? Mask.PositiveInteger : Mask.None);
		}

		private void CheckedChanged(object sender, EventArgs e)
		{
			OnFilterChanged(this, new EventArgs());
		}

		private System.Windows.Forms.Timer m_QueryTimer;
		private void txtSearchBox_TextChanged(object sender, EventArgs e)
		{
			// Each keystroke restarts the 750 ms countdown, so the filter is raised only after
			// typing pauses.
			RestartQueryTimer();
		}

		private void RevokeQueryTimer()
		{
			if (m_QueryTimer != null)
			{
				// The timer is stopped and its handler detached before the field is cleared, so
				// the next keystroke creates a new one.
				m_QueryTimer.Stop();
				m_QueryTimer.Tick -= new EventHandler(queryTimer_Tick);
				m_QueryTimer = null;
			}
		}

		private void RestartQueryTimer()
		{
			if (m_QueryTimer == null)
			{
				// Setting Enabled in the initializer starts the timer at once.
				m_QueryTimer = new Timer() { Enabled = true, Interval = 750 };
				m_QueryTimer.Tick += new EventHandler(queryTimer_Tick);
			}
			else
			{
				m_QueryTimer.Stop();
				m_QueryTimer.Start();
			}
		}

		private void queryTimer_Tick(object sender, EventArgs e)
		{
			// The timer is removed before notifying, so each pause raises FilterChanged exactly
			// once; focus is then put back on the search box.
			RevokeQueryTimer();
			OnFilterChanged(this, new EventArgs());
			txtSearchBox.Focus();
		}
	}
}
