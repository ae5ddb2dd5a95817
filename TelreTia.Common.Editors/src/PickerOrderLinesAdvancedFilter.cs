/*
 * Modal dialog that turns a chosen client, department and date interval into a SQL-style condition
 * string, read through Filter. The interval combo drives the two date pickers: preset entries fill
 * them from the day captured at construction and lock the group box, while the last entry unlocks
 * it for manual dates. The pickers' own handlers then snap the start to midnight and the end to
 * 23:59:59. A user close hides the form instead of disposing it, so one instance keeps its
 * selections across ShowDialog calls.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Editors.Properties;
using TelreTia.Common.UIControls;
using System.Resources;
using System.Globalization;

namespace TelreTia.Common.Editors
{
    public partial class PickerOrderLinesAdvancedFilter : Form, IUICustomize
    {
        /// <summary>
        /// Both bounds are computed once, when the form is created, so every preset interval is
        /// measured from that day even if the form is reused later.
        /// </summary>
        private DateTime _todayStart = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
        private DateTime _todayEnd = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 59, 59);

        /// <summary>
        /// Changed only by the Cancel and OK buttons; closing the window leaves it as it was.
        /// </summary>
        private bool _cancel = false;

        public PickerOrderLinesAdvancedFilter()
        {
            InitializeComponent();
            dtpDateFrom.Value = _todayStart;
            // UpdateLanguage must run before SelectedIndex is set, because it adds the interval
            // items; the handler is attached first so that selecting index 0 already fills both
            // pickers with today's range.
            UpdateLanguage();

            cmbInterval.SelectedIndexChanged += new EventHandler(cmbInterval_SelectedIndexChanged);
            cmbInterval.SelectedIndex = 0;
        }
        public event MessageEventHandler ShowMessage;

        #region IUICustomize Members
        public void UpdateLanguage()
        {
            this.Text = Resources.AdvancedFiltering;

            btnCancel.Text = Resources.Cancel;
            btnClearFilter.Text = Resources.ClearFilter;
            // Clearing the items also drops the current selection, so after a later call Filter
            // omits the date clause until an interval is picked again. The item order below must
            // match the switch cases and the numeric values of PickerDateIntervals.
            cmbInterval.Items.Clear();
            cmbInterval.Items.Add(Resources.Today);
            cmbInterval.Items.Add(Resources.Yesterday);
            cmbInterval.Items.Add(Resources.ThisWeek);
            cmbInterval.Items.Add(Resources.ThisMonth);
            cmbInterval.Items.Add(Resources.ThisYear);
            cmbInterval.Items.Add(Resources.Custom);

            lblPicker.Text = Resources.Picker;
            lblDateFrom.Text = Resources.From;
            lblInterval.Text = Resources.Interval + ": ";
            lblTo.Text = Resources.To;
            lblField.Text = Resources.Field;

            tpAdvanced.Text = Resources.Advanced;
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

        public string Filter
        {
            get
            {
                // Clauses are joined with AND, the first prefixed by one space; for client RefNo
                // 12 and the Today preset the result starts " (ClientRefNo = 12) AND (S2_DateTime
                // >= '...". Returns null when no clause applies.
                StringBuilder result = new StringBuilder();

                #region Client
                if (clientQuickSelector.SelectedObject != null)
                    result.Append((result.Length == 0 ? " " : " AND ") + "(ClientRefNo = " +
                                                            ((Client)clientQuickSelector.SelectedObject).RefNo + ")");
                #endregion

                #region Field
                if (fieldQuickSelector.SelectedObject != null)
                    result.Append((result.Length == 0 ? " " : " AND ") + "(DepartmentRefNo = " +
                                                            ((Department)fieldQuickSelector.SelectedObject).RefNo + ")");
                #endregion

                // Dates use the invariant culture and a fixed month-first pattern, so the text
                // doesn't follow the user's regional settings.
                if (cmbInterval.SelectedIndex >= 0)
                    result.Append((result.Length == 0 ? " " : " AND ") + "(S2_DateTime >= '" + dtpDateFrom.Value.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "') AND (S2_DateTime <= '" + dtpDateTo.Value.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "')");

                return result.Length == 0 ? null : result.ToString();
            }
        }
        public bool CancelPressed { get { return _cancel; } }

        private void PickerOrderLinesAdvancedFilter_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only closes started by the user become a hide, keeping this instance and its control
            // values for the next showing; other close reasons proceed.
            if (e.CloseReason != CloseReason.UserClosing)
                return;
            e.Cancel = true;
            this.Hide();
        }

        internal void ClearFilter()
        {
            clientQuickSelector.SelectedObject = null;
            fieldQuickSelector.SelectedObject = null;
            // ThisYear is cast to a combo index, which fires the interval handler and resets both
            // pickers.
            SetOnInterval(PickerDateIntervals.ThisYear);
        }

        #region UI events
        private void btnClearFilter_Click(object sender, EventArgs e)
        {
            ClearFilter();
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            _cancel = false;
        }
        #region cmbInterval_SelectedIndexChanged
        private void cmbInterval_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbInterval.SelectedIndex >= 0)
            {
                switch (cmbInterval.SelectedIndex)
                {
                    case 0:
                        dtpDateFrom.Value = _todayStart;
                        dtpDateTo.Value = _todayEnd;
                        grbInterval.Enabled = false;
                        break;
                    case 1:
                        dtpDateFrom.Value = _todayStart.AddDays(-1);
                        dtpDateTo.Value = _todayEnd.AddDays(-1);
                        grbInterval.Enabled = false;
                        break;
                    // Goes back to Monday of the current week: (DayOfWeek + 6) % 7 counts days
                    // since Monday, so Wednesday (3) gives 2 and Sunday (0) gives 6.
                    case 2:
                        //https://msdn.microsoft.com/en-us/library/system.datetime.dayofweek%28v=vs.110%29.aspx 
                        dtpDateFrom.Value = _todayStart.AddDays(-1 * (((int)(DateTime.Now.DayOfWeek) + 6) % 7));
                        dtpDateTo.Value = _todayEnd;
                        grbInterval.Enabled = false;
                        break;
                    case 3:
                        dtpDateFrom.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1, 0, 0, 0);
                        dtpDateTo.Value = _todayEnd;
                        grbInterval.Enabled = false;
                        break;
                    case 4:
                        dtpDateFrom.Value = new DateTime(DateTime.Now.Year, 1, 1, 0, 0, 0);
                        dtpDateTo.Value = _todayEnd;
                        grbInterval.Enabled = false;
                        break;
                    // Custom: the pickers keep their current values and become editable.
                    default:
                        grbInterval.Enabled = true;
                        dtpDateFrom.Focus();
                        break;
                }
            }
        }
        public void SetOnInterval(PickerDateIntervals intervalType)
        {
            // Relies on each enum value equalling the index of its item in cmbInterval.
            cmbInterval.SelectedIndex = (short)intervalType;
        }
        #endregion
        private void btnCancel_Click(object sender, EventArgs e)
        {
            _cancel = true;
        }

        #region dtpDate 
        private void dtpDateFrom_ValueChanged(object sender, EventArgs e)
        {
            // Every value, whether typed or set by a preset, is snapped to the start of its day;
            // picking 5 March at 14:30 stores 5 March 00:00:00.
            dtpDateFrom.Value = new DateTime(dtpDateFrom.Value.Year, dtpDateFrom.Value.Month, dtpDateFrom.Value.Day, 0, 0, 0);
        }
        private void dtpDateTo_ValueChanged(object sender, EventArgs e)
        {
            // Pushing the end to 23:59:59 keeps the whole last day inside Filter's <= bound.
            dtpDateTo.Value = new DateTime(dtpDateTo.Value.Year, dtpDateTo.Value.Month, dtpDateTo.Value.Day, 23, 59, 59);
        }
        #endregion
        #endregion
    }
}
