/*
 * Keeps the shared reports department ID in step with the department combo box, resets it to 0
 * when the viewer deactivates, and releases the viewer's resources on closing.
 */
using System;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.DDL;
using TelreTia.Common.Localization;
using TelreTia.Common.UIControls;

namespace TelreTia.Common.Editors
{
    public partial class ReportsViewer : Content, IUICustomize
    {

        private void cmbDepartment_SelectedValueChanged(object sender, EventArgs e)
        {
            // An empty selection stores 0, the same value Deactivate writes.
            EDLibrary.CurrentDepartmentIDOnReports = cmbDepartment.SelectedItem == null ? 0 : (cmbDepartment.SelectedItem as Department).ID;           
        }

        private void ReportsViewer_Deactivate(object sender, EventArgs e)
        {
            EDLibrary.CurrentDepartmentIDOnReports = 0;
        }

        private void ReportsViewer_FormClosing(object sender, FormClosingEventArgs e)
        {
            Dispose(true);

            // Forces a collection and waits for finalizers after disposal, before closing
            // continues.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        protected override void Dispose(bool disposing)
        {
            // The components container may be null, so it is disposed only when present.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    
}
