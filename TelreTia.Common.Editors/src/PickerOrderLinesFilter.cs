/*
 * Filter panel for picker order lines that combines a duplicate-barcode checkbox with the clauses
 * built by one PickerOrderLinesAdvancedFilter form, which it creates in Init and reuses for every
 * Advanced click. Filter joins both parts with AND, and changes are reported through
 * OnFilterChanged.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using TelreTia.Common.DBEngine;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Editors.Properties;

namespace TelreTia.Common.Editors
{
    public partial class PickerOrderLinesFilter : DefaultFilter
    {
        private PickerOrderLinesAdvancedFilter _frmAdvanced = null;

        private PickerOrderLinesFilter() { Init(); }
        public PickerOrderLinesFilter(PersistentObject parentObject) : base(parentObject) { Init(); }
        private void Init()
        {
            InitializeComponent();
            // Taken right after InitializeComponent, before anything else can resize the control;
            // OriginalSize returns it.
            m_originalSize = this.Size;

            UpdateLanguage();

            _frmAdvanced = new PickerOrderLinesAdvancedFilter();
            _frmAdvanced.SetOnInterval(PickerDateIntervals.Today);

            // Called once before the checkbox handler is attached, so listeners get the initial
            // filter with the Today interval.
            OnFilterChanged(null, null);

            chkShowOnlyDuplicated.CheckedChanged += new EventHandler(OnFilterChanged);
        }

        public override string Filter
        {
            get
            {
                StringBuilder result = new StringBuilder();

                if (chkShowOnlyDuplicated.Checked)
                    result.Append((result.Length == 0 ? " " : " AND ") + "(DuplicateBarCode = 1)");

                if (!string.IsNullOrEmpty(_frmAdvanced.Filter))
                    result.Append((result.Length == 0 ? " " : " AND ") + _frmAdvanced.Filter);

                return result.Length == 0 ? null : result.ToString();
            }
        }

        public override Size OriginalSize { get { return m_originalSize; } }
        public override void UpdateLanguage()
        {
            base.UpdateLanguage();

            btnAdvanced.Text = Resources.AdvancedFiltering;
            chkShowOnlyDuplicated.Text = Resources.ShowOnlyDuplicated;
        }
        public override void ClearFilter()
        {
            base.ClearFilter();

            chkShowOnlyDuplicated.Checked = false;
            if (_frmAdvanced != null) _frmAdvanced.ClearFilter();

            // Called explicitly because unchecking a box that is already unchecked raises no
            // CheckedChanged.
            OnFilterChanged(null, null);
        }

        private void btnAdvanced_Click(object sender, EventArgs e)
        {
            if (_frmAdvanced == null) _frmAdvanced = new PickerOrderLinesAdvancedFilter();
            // Listeners are notified when the dialog returns OK, and also on any close where
            // Cancel was not the last of the two buttons pressed.
            if (_frmAdvanced.ShowDialog() == DialogResult.OK || !_frmAdvanced.CancelPressed)
                OnFilterChanged(null, null);
        }
    }

}
