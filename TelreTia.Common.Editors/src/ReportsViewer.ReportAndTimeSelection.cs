/*
 * Keeps report and time controls consistent: the design button is enabled only while a report is
 * selected, and the inside-interval option appears only when both time bounds are checked.
 */
using System;
using System.Windows.Forms;
using TelreTia.Common.UIControls;
namespace TelreTia.Common.Editors {
    public partial class ReportsViewer : Content, IUICustomize {

        private void cmbReports_SelectedValueChanged(object sender, EventArgs e) {
            buttonDesign.Enabled = cmbReports.SelectedItem != null;
        }

        private void TimeIntervalChanged(object sender, EventArgs e) {
            chkOnlyInsideInterval.Visible = pnlOnlyInsideInterval.Visible = timeFrom.Checked & timeTo.Checked;
            // Clearing the checkbox when it is hidden means it cannot stay checked while the user
            // cannot see it.
            if (!chkOnlyInsideInterval.Visible)
                chkOnlyInsideInterval.Checked = false;
        }

    }
}
