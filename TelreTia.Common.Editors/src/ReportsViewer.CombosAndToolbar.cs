/*
 * Fills the report viewer's filter combo boxes from the database and handles the toolbar and menu
 * events that show or hide reports and filter groups, clear the filters and open help. LoadCombos
 * reads each group's Visible flag when it runs, so only combos of groups visible at that moment
 * are refilled. ShowHide_Filters sets those Visible flags, then saves the filter settings and
 * redoes the layout. A report's hidden state is kept in two places: its file attributes and the
 * comma-separated list in m_HiddenReports. That list is rewritten and written back only after
 * m_FormLoaded is set.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;
using TelreTia.Common.DBEngine;
using TelreTia.Common.UIControls;
using TelreTia.Common.Cryptography;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Editors.Properties;
using System.IO;
using System.Linq;

namespace TelreTia.Common.Editors
{
    public partial class ReportsViewer : Content, IUICustomize
    {
        // #################################### Private Methods ###########################
        private void LoadCombos()
        {
            // Every block below is guarded by its group's Visible flag. Combos of hidden groups
            // keep whatever items they already had.
            if (grpCompanyDepartment.Visible)
            {
                GenericCollection col_Department = new GenericCollection("Departments");
                // The filter keeps non-deleted departments of m_CurrentCompany for which the
                // current user has a ProfilePermissions row.
                col_Department.Criteria = "RecordDeleted = 0 AND CompanyID = "+ m_CurrentCompany;
                // Filter® by DepartmentPermissions
                col_Department.Criteria += " AND ID IN (SELECT DepartmentID FROM ProfilePermissions WHERE UserID = " +  EDLibrary.CurrentUser.ID + ")";
                col_Department.OrderBy = "Name DESC";
                col_Department.ReadCollection();
                cmbDepartment.Items.Clear();
                // Clearing the items and then the selection leaves no stale department selected
                // before the new list is added.
                cmbDepartment.SelectedIndex = -1;
                foreach (Department department in col_Department)
                {
                    cmbDepartment.Items.Add(department);
                }
                // Sorted re-sorts the items ascending by their display text, so the combo's final
                // order does not follow the Name DESC order of the query.
                cmbDepartment.Sorted = true;
                //  Quick Selector department
                this.departmentsQuickSelectorControl.SelectedObjects = null;
                // The multi-select control gets the company selected in cmbCompany and the same
                // criteria string, so it offers the same departments as the combo.
                this.departmentsQuickSelectorControl.ParentObject = cmbCompany.SelectedItem as Company;
                this.departmentsQuickSelectorControl.Criteria = col_Department.Criteria;

                // This runs after the combo and the selector are filled, and presets the session's
                // current department.
                if (EDLibrary.UseCurrentDepartmentOnReports)
                    this.DepartmentFromDataExport = BOLibrary.CurrentDepartment;
            }
            if (grpVehicle.Visible)
            {
                GenericCollection col_VehicleGroup = new GenericCollection("QuickVehicleGroups");

                // Filter®
                col_VehicleGroup.Criteria =  "CompanyID = " + m_CurrentCompany;

                col_VehicleGroup.OrderBy = "Name";
                col_VehicleGroup.ReadCollection();

                cmbVehicleGroup.Items.Clear();
                foreach (VehicleGroup vehicleGroup in col_VehicleGroup)
                {
                    cmbVehicleGroup.Items.Add(vehicleGroup);
                }
                cmbVehicleGroup.Sorted = true;
            }
            // A single client-group query feeds up to three combos. Each visible group (customer,
            // supplier, haulier) gets its own copy of the same list.
            if (grpCustomer.Visible | grpSupplier.Visible | grpHaulier.Visible)
            {
                GenericCollection col_ClientGroup = new GenericCollection("QuickClientGroups");

                // Filter®
                col_ClientGroup.Criteria = "CompanyID = " + m_CurrentCompany;

                col_ClientGroup.OrderBy = "Name";
                col_ClientGroup.ReadCollection();

                if (grpCustomer.Visible)
                {
                    cmbCustomerGroup.Items.Clear();
                    foreach (ClientGroup customer in col_ClientGroup)
                    {
                        cmbCustomerGroup.Items.Add(customer);
                    }
                    cmbCustomerGroup.Sorted = true;
                }

                if (grpSupplier.Visible)
                {
                    cmbSuplierGroup.Items.Clear();
                    foreach (ClientGroup supplier in col_ClientGroup)
                    {
                        cmbSuplierGroup.Items.Add(supplier);
                    }
                    cmbSuplierGroup.Sorted = true;
                }

                if (grpHaulier.Visible)
                {
                    cmbHaulierGroup.Items.Clear();
                    foreach (ClientGroup haulier in col_ClientGroup)
                    {
                        cmbHaulierGroup.Items.Add(haulier);
                    }
                    cmbHaulierGroup.Sorted = true;
                }
            }
            // Product groups and product types (next block) are guarded by the same grpProduct
            // flag, but each is loaded by its own query.
            if (grpProduct.Visible)
            {
                GenericCollection col_ProductGroup = new GenericCollection("QuickProductGroups");

                // Filter®
                col_ProductGroup.Criteria = "CompanyID = " + m_CurrentCompany;

                col_ProductGroup.OrderBy = "Name";
                col_ProductGroup.ReadCollection();

                cmbProductGroup.Items.Clear();
                foreach (ProductGroup productGroup in col_ProductGroup)
                {
                    cmbProductGroup.Items.Add(productGroup);
                }
                cmbProductGroup.Sorted = true;
            }
            if (grpProduct.Visible)
            {
                GenericCollection col_ProductType = new GenericCollection("QuickProductTypes");

                // Filter®
                col_ProductType.Criteria = "CompanyID = " + m_CurrentCompany;

                col_ProductType.OrderBy = "Name";
                col_ProductType.ReadCollection();

                cmbProductType.Items.Clear();

                foreach (ProductType productType in col_ProductType)
                {
                    cmbProductType.Items.Add(productType);
                }
                cmbProductType.Sorted = true;
            }
            if (grpWeighingDetails.Visible)
            {
                // Without weighing types, the direction combo is bound to a fixed list of five
                // items with values 1 to 5. With weighing types, it is filled with project types
                // from the database.
                if (!EDLibrary.UseWeighingType)
                {
                    // Detaching the old DataSource first lets the new ArrayList be bound in its
                    // place.
                    cmbDirection.DataSource = null;
                    ArrayList weighingDirection = new ArrayList();
                    weighingDirection.Add(new ACComboBoxItem(1, Resources.Weighing + " " + Resources.In));
                    weighingDirection.Add(new ACComboBoxItem(2, Resources.Weighing + " " + Resources.Out));
                    weighingDirection.Add(new ACComboBoxItem(3, Resources.Product + " " + Resources.In));
                    weighingDirection.Add(new ACComboBoxItem(4, Resources.Product + " " + Resources.Out));
                    weighingDirection.Add(new ACComboBoxItem(5, Resources.Product + " " + Resources.InOut));
                    cmbDirection.DataSource = weighingDirection;

                    // WinForms selects the first item when a DataSource is bound; -1 leaves no
                    // direction chosen.
                    cmbDirection.SelectedIndex = -1;
                }
                else
                {
                    // No Criteria is set here, so every project type is read, not only those of
                    // the current company.
                    GenericCollection col_ProjectType = new GenericCollection("QuickProjectTypes");
                    col_ProjectType.OrderBy = "RefNo";
                    col_ProjectType.ReadCollection();

                    cmbDirection.Items.Clear();
                    foreach (ProjectType projType in col_ProjectType) cmbDirection.Items.Add(projType);

                    cmbDirection.SelectedIndex = -1;
                }
            }
        }

        /// <summary>
        /// The layout is recomputed first, then the preview is zoomed to page width so the page
        /// fits the new size.
        /// </summary>
        private void ReportsViewer_Resize(object sender, EventArgs e)
        {
            this.SetSize();
            rptPreview.InvokeZoomPageWidth();
        }

        #region toolStrip menu
        /// <summary>
        /// The menu item's Name holds the report file path and Checked means the report should be
        /// shown. Setting Attributes replaces all of the file's attributes with just Hidden or just
        /// Normal.
        /// </summary>
        private void ShowHide_Reports(System.Object sender, System.EventArgs e)
        {
            bool check = ((ToolStripMenuItem)sender).Checked;
            FileInfo fileToManage = new FileInfo(((ToolStripMenuItem)sender).Name);
            if (!check)
            {
                fileToManage.Attributes = FileAttributes.Hidden;
                // Only the file name, without its directory, goes into the stored hidden list.
                SetReportHidden(fileToManage.Name, true);
            }
            else
            {
                fileToManage.Attributes = FileAttributes.Normal;
                SetReportHidden(fileToManage.Name, false);
            }

            // Once the form has loaded, the *.mrt list is re-read from dirReports and the report
            // list is rebuilt. Both branches read the same pattern.
            if (m_FormLoaded)
            {
                if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                    files = new DirectoryInfo(dirReports.FullName).GetFiles("*.mrt");
                else
                {
                    files = new DirectoryInfo(dirReports.FullName).GetFiles("*.mrt");
                }
                LoadReports();
            }
        }
        /// <summary>
        /// Every entry equal to reportName is blanked, and the name is appended once if it is to be
        /// hidden. Example: "a.mrt,b.mrt" hiding c.mrt gives "a.mrt,b.mrt,c.mrt". Unhiding a.mrt
        /// gives ",b.mrt", which TrimStart turns into "b.mrt". Unhiding a middle entry leaves ",,",
        /// and the RemoveEmptyEntries split skips it on the next read. Nothing is written before
        /// m_FormLoaded is set.
        /// </summary>
        private void SetReportHidden(string reportName, bool hiddden)
        {
            if (m_FormLoaded)
            {
                // unHide report
                string[] data = m_HiddenReports.ValueEx.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                for (int i=0; i <= data.GetUpperBound(0); i++)
                {
                    if (data[i] == reportName)
                        data[i] = string.Empty;
                }
                // The old entry is removed before the name is appended, so hiding an
                // already-hidden report does not duplicate it.
                m_HiddenReports.ValueEx = (string.Join(",", data) + (hiddden ? "," + reportName : string.Empty)).TrimStart(new char[] { ',' });
                m_HiddenReports.Write();
            }
        }
        /// <summary>
        /// Returns true on an exact, case-sensitive match against the same comma list that
        /// SetReportHidden maintains. An empty list returns false.
        /// </summary>
        private bool GetReportHidden(string reportName)
        {
            string[] data = m_HiddenReports.ValueEx.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i <= data.GetUpperBound(0); i++)
            {
                if (data[i] == reportName)
                    return true;
            }
            return false;
        }
        #endregion

        #region Toolbar Filter buttons events --------------------------------------------------------
        /// <summary>
        /// Each menu item is matched by its Name to the group whose visibility it controls. Names
        /// not listed change nothing, but they still trigger the save and the relayout at the end.
        /// </summary>
        private void ShowHide_Filters(object sender, EventArgs e)
        {
            bool checkd = ((ToolStripMenuItem)sender).Checked;
            switch (((ToolStripItem)sender).Name)
            {
                case "mnuDateAndTime":
                    grpDateTime.Visible = checkd;
                    break;
                case "mnuCompanyAndDepartment":
                    grpCompanyDepartment.Visible = checkd;
                    break;
                case "mnuVehicle":
                    grpVehicle.Visible = checkd;
                    break;
                case "mnuCustomer":
                    grpCustomer.Visible = checkd;
                    break;
                case "mnuSupplier":
                    grpSupplier.Visible = checkd;
                    break;
                case "mnuHaulier":
                    grpHaulier.Visible = checkd;
                    break;
                case "mnuProjectSubproject":
                    grpProject.Visible = checkd;
                    break;
                case "mnuStockPoints":
                    grpStockPoints.Visible = checkd;
                    break;
                case "mnuProduct":
                    grpProduct.Visible = checkd;
                    break;
                case "mnuWeighingDetails":
                    grpWeighingDetails.Visible = checkd;
                    break;
                case "mnuAdvanced":
                    grpAdvanced.Visible = checkd;
                    break;
                case "mnuSecurity":
                    grpSecurity.Visible = checkd;
                    break;
                case "mnuWeighing":
                    grpWeighing.Visible = checkd;
                    break;
                case "mnuPayment":
                    grpPayment.Visible = checkd;
                    break;
                case "mnuExternalOrders":
                    grpExternalOrders.Visible = checkd;
                    break;
                // This item changes no visibility here, but it still reaches the save and the
                // relayout below.
                case "mnuShowSortingWindow":
                    break;
                case "mnuSearchForNotes":
                    // The notes text box and the weighing-number selector take turns in the same
                    // spot, and the label switches to match.
                    txtNotes.Visible = checkd;
                    weighingQuickSelector.Visible = !checkd;
                    lblWeighingNo.Text = (checkd ? Resources.Notes : Resources.WeighingNo);
                    break;
                case "mnuMultipleDepartmentSelection":
                    // The multi-select department control and the single department combo are
                    // shown one at a time.
                    this.departmentsQuickSelectorControl.Visible = checkd;
                    cmbDepartment.Visible = !checkd;
                    break;
            }
            // Settings are saved on every toggle, then SetSize reflows the panel for the new set
            // of visible groups.
            SaveFilterSettings();
            this.SetSize();
        }

        #region Button events ----------------------------------------
        private void tbsFilter_ButtonClick(object sender, EventArgs e)
        {
            // Only the flag is flipped; SetSize applies it to the layout.
            m_FilterVisible = !m_FilterVisible;
            this.SetSize();
        }

        private void tsbClearFilter_Click(object sender, EventArgs e)
        {
            // Clears the date and time fields, and unchecks the time pickers so no time bound
            // remains.
            dateFrom.Text = dateTo.Text = timeFrom.Text = timeTo.Text = null;
            timeFrom.Checked = timeTo.Checked = false;
            // With UseCurrentDepartmentOnReports, company and department reset to the session's
            // current ones rather than to blank.
            if (EDLibrary.UseCurrentDepartmentOnReports)
            {
                CompanyFromDataExport = BOLibrary.CurrentCompany;
                DepartmentFromDataExport = BOLibrary.CurrentDepartment;
            }
            else
            {
                // The guard avoids setting index 0 on an empty company combo.
                if(cmbCompany.Items.Count > 0)
                    cmbCompany.SelectedIndex = 0;
                cmbDepartment.SelectedIndex = -1;
                cmbDepartment.Text = string.Empty;
                departmentsQuickSelectorControl.SelectedObjects = null;
            }

            // A chained assignment sets every group combo and the direction combo to no selection.
            this.cmbVehicleGroup.SelectedIndex =
                this.cmbCustomerGroup.SelectedIndex =
                this.cmbSuplierGroup.SelectedIndex =
                this.cmbHaulierGroup.SelectedIndex =
                this.cmbProductGroup.SelectedIndex =
                this.cmbProductType.SelectedIndex =
                this.cmbDirection.SelectedIndex = -1;
            this.vehicleQuickSelector.SelectedObjects =
            this.customerQuickSelector.SelectedObjects =
            this.supplierQuickSelector.SelectedObjects =
            this.haulierQuickSelector.SelectedObjects =
            this.projectQuickSelector.SelectedObjects =
            this.subprojectQuickSelector.SelectedObjects =
            this.fromPlaceQuickSelector.SelectedObjects =
            this.toPlaceQuickSelector.SelectedObjects =
            this.productQuickSelector.SelectedObjects =
            this.storageQuickSelector.SelectedObjects =
            this.cardQuickSelector.SelectedObjects =
            this.user1QuickSelector.SelectedObjects =
            this.user2QuickSelector.SelectedObjects =
            this.weighingQuickSelector.SelectedObjects = null;

            // Manual and tare-used are unchecked. The cash/credit, exported/not exported and
            // with/without external orders boxes are all set checked.
            chkManual.Checked = chkTareUsed.Checked = false;
            chkShowCash.Checked =
                chkShowCredit.Checked =
                chkExported.Checked =
                chkNotExported.Checked =
            chkWithExternalOrders.Checked =
                chkWithoutExternalOrders.Checked = true;
            this.txtNotes.Clear();
        }

        /// <summary>
        /// The help PDF is taken from the shared media path when m_UseSharedFolder is set,
        /// otherwise from the application folder.
        /// </summary>
        private void tsbHelp_Click(object sender, EventArgs e)
        {
            try
            {
                FileInfo file = new FileInfo(AppDomain.CurrentDomain.BaseDirectory + @"\Reports\Help.pdf");
                if (m_UseSharedFolder)
                {
                    file = new FileInfo(BOLibrary.MediaPath + @"\Reports\Help.pdf");
                }

                // A missing file does nothing. Any exception while building the path or starting
                // the viewer is shown in a message box rather than thrown.
                if (file.Exists) Process.Start(file.FullName);
            }
            catch (Exception x)
            {
                MessageBox.Show(x.Message, Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        /// <summary>
        /// Closes the viewer window.
        /// </summary>
        private void tsbClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
        #endregion ------------------------------------------------------------------------------------
    }
}
