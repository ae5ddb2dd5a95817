/*
 * Builds and shows the report chosen in cmbReports from the criteria on the viewer. The Show
 * button handler loads the template, reads each criterion control into a string, turns each into a
 * quoted SQL literal or Null, and fills the report's dictionary variables. It then rewrites the
 * report's data source: usually an EXEC of the OrdersDetails procedure family, otherwise a
 * product, inventory, image, stored-procedure or plain-query variant chosen by the template. Image
 * and inventory reports also get a data set registered as DataSource2. The report is localized,
 * compiled, rendered, and then exported to PDF, shown in rptPreview, or both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TelreTia.Common.UIControls;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using System.Web;
using System.Drawing;
using System.IO;
using System.Data;
using Stimulsoft.Report;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Dictionary;
using TelreTia.Common.Helpers;
using System.Globalization;
using TelreTia.Common.AppManagement;
using TelreTia.Common.Localization;
using TelreTia.Common.Editors.Forms;
using TelreTia.Common.Editors.Properties;

namespace TelreTia.Common.Editors
{
    public partial class ReportsViewer : TelreTia.Common.UIControls.Content, IUICustomize
    {

        #region Reports

        /// <summary>
        /// Show button handler, also called with a null sender. With no report chosen it only opens
        /// the report list; otherwise it builds the report. The null-sender case matters only for a
        /// "datasourcesp" template, where the start date is then passed as null and the end date is
        /// taken from the dateTo picker without the time pickers.
        /// </summary>
        private void tsbShow_ButtonClick(object sender, EventArgs e)
        {
            toolStrip1.Focus();
            // Nothing is built until a template is chosen; dropping the list down invites the user
            // to pick one.
            if (cmbReports.SelectedItem == null)
            {
                cmbReports.DroppedDown = true;
                // Resetting the index keeps the list open with no entry preselected.
                if (cmbReports.Items.Count > 0)
                    cmbReports.SelectedIndex = -1;
            }
            else
            {
                // The wait cursor is set back to the default only in the finally block of the
                // preview branch near the end.
                Cursor = Cursors.WaitCursor;

                // The report's resource strings are looked up in the Editors resources under the
                // current UI culture.
                StiReport report = new StiReport();
                report.GlobalizationManager = new GlobalizationManager("TelreTia.Common.Editors.Properties.Resources", LocLibrary.CultureInfo);
                // The localization file is named after the culture, so "en-US" looks for
                // "Reports\en-US.xml" under the application folder.
                FileInfo file = new FileInfo(AppDomain.CurrentDomain.BaseDirectory + @"\Reports\" + LocLibrary.CultureInfo.ToString() + ".xml");

                // With the shared folder in use, the same file name is looked up under the media
                // path instead.
                if (m_UseSharedFolder)
                    file = new FileInfo(BOLibrary.MediaPath + @"\Reports\" + LocLibrary.CultureInfo.ToString() + ".xml");

                // When no file exists for the culture, the report component keeps its current
                // localization.
                if (file.Exists)
                    StiConfig.LoadLocalization(file.FullName);
                // The "Value" column of the selected row holds the full path of the .mrt template;
                // the alias is that file's name without ".mrt".
                report.Load((cmbReports.SelectedItem as DataRowView)["Value"].ToString());
                report.ReportAlias = new FileInfo((cmbReports.SelectedItem as DataRowView)["Value"].ToString()).Name.Replace(".mrt", string.Empty);

                (report.Dictionary.Databases.Items[0] as StiSqlDatabase).ConnectionString = DBAccess.ConnectionString;
                // With the sorting window switched off, a two-page template loses its second page
                // unless that page is aliased "DetailsPage". Templates with one page or with three
                // or more pages are kept whole.
                if (!mnuShowSortingWindow.Checked)
                {
                    if (report.Pages.Count == 2)
                    {
                        if (report.Pages.Items[1].Alias != "DetailsPage")
                            report.Pages.Remove(report.Pages.Items[1]);
                    }
                }


                // Text components whose format pattern contains "###" and whose expression
                // mentions "Format" have their TextFormat cleared, so the expression's own
                // formatting is the only one applied to them.
                report.GetComponents().ToList<StiComponent>().Where(c => c is StiText && (c as StiText).TextFormat.StringFormat.Contains("###") && (c as StiText).Text.Value.Contains("Format")).Cast<StiText>().ToList().ForEach(st => st.TextFormat = null);

                // Unchecked time pickers widen the range to whole days: the start becomes 00:00
                // and the end 23:59 of the chosen dates. For example, 3 May to 5 May without times
                // gives 03 May 00:00 to 05 May 23:59.
                DateTime pDateFrom = new DateTime(dateFrom.Value.Year, dateFrom.Value.Month, dateFrom.Value.Day, timeFrom.Checked ? timeFrom.Value.Hour : 0, timeFrom.Checked ? timeFrom.Value.Minute : 0, 0);
                DateTime pDateTo = new DateTime(dateTo.Value.Year, dateTo.Value.Month, dateTo.Value.Day, timeTo.Checked ? timeTo.Value.Hour : 23, timeTo.Checked ? timeTo.Value.Minute : 59, 0);

                // Each criterion starts as a plain string: an ID, a comma-separated ID list, or
                // null when the control has no selection. Quoting is added later, all together.
                string pCompanyID = cmbCompany.SelectedItem != null ? (cmbCompany.SelectedItem as Company).ID.ToString() : null;

                // With no single department chosen, the filter falls back to every department of
                // the company that the user may view orders for, as a comma-separated list; an
                // empty list later becomes Null.
                string pDepartmentID = cmbDepartment.SelectedItem != null ? (cmbDepartment.SelectedItem as Department).ID.ToString() : GetAllowedDepartments();
                // A visible multi-department selector with at least one entry overrides both the
                // single department and the permission-based list.
                if (departmentsQuickSelectorControl.Visible && departmentsQuickSelectorControl.SelectedObjects != null && departmentsQuickSelectorControl.SelectedObjects.Count > 0)
                {
                    pDepartmentID = string.Empty;
                    foreach (PersistentObject po in departmentsQuickSelectorControl.SelectedObjects)
                        pDepartmentID += (po.ID.ToString()) + ",";

                    // The loop leaves a trailing comma after the last ID; TrimEnd removes it, so
                    // "4,9," becomes "4,9".
                    pDepartmentID = pDepartmentID.TrimEnd(new char[] { ',' });
                }

                // Passed to the procedure as 1 or 0.
                int pOnlyInsideInterval = chkOnlyInsideInterval.Checked ? 1 : 0;

                // The multi-select selectors all follow one pattern: a single object gives its ID,
                // several give "id1,id2,…" with no trailing comma, and a null selection leaves the
                // value null.
                string pClientID = null;
                if (customerQuickSelector.SelectedObjects != null)
                {
                    if (customerQuickSelector.SelectedObjects.Count == 1)
                        pClientID = customerQuickSelector.SelectedObjects[0].ID.ToString();
                    else
                        for (int i = 0; i < customerQuickSelector.SelectedObjects.Count; i++)
                            pClientID += customerQuickSelector.SelectedObjects[i].ID.ToString() + (i < customerQuickSelector.SelectedObjects.Count - 1 ? "," : string.Empty);
                }
                // The unquoted client list is kept here because pClientID is quoted further down,
                // while the ClientID variable and the plain-query criteria need the bare list.
                string clientIDs = pClientID;

                // The single-choice combo boxes give one ID or null.
                string pCustomerGroupID = cmbCustomerGroup.SelectedItem != null ? (cmbCustomerGroup.SelectedItem as ClientGroup).ID.ToString() : null;

                string pSupplierID = null;
                if (supplierQuickSelector.SelectedObjects != null)
                {
                    if (supplierQuickSelector.SelectedObjects.Count == 1)
                        pSupplierID = supplierQuickSelector.SelectedObjects[0].ID.ToString();
                    else
                        for (int i = 0; i < supplierQuickSelector.SelectedObjects.Count; i++)
                            pSupplierID += supplierQuickSelector.SelectedObjects[i].ID.ToString() + (i < supplierQuickSelector.SelectedObjects.Count - 1 ? "," : string.Empty);
                }

                string pSupplierGroupID = cmbSuplierGroup.SelectedItem != null ? (cmbSuplierGroup.SelectedItem as ClientGroup).ID.ToString() : null;

                string pHaulierID = null;

                if (haulierQuickSelector.SelectedObjects != null)
                {
                    if (haulierQuickSelector.SelectedObjects.Count == 1)
                        pHaulierID = haulierQuickSelector.SelectedObjects[0].ID.ToString();
                    else
                        for (int i = 0; i < haulierQuickSelector.SelectedObjects.Count; i++)
                            pHaulierID += haulierQuickSelector.SelectedObjects[i].ID.ToString() + (i < haulierQuickSelector.SelectedObjects.Count - 1 ? "," : string.Empty);
                }

                string pHaulierGroupID = cmbHaulierGroup.SelectedItem != null ? (cmbHaulierGroup.SelectedItem as ClientGroup).ID.ToString() : null;

                string pVehicleID = null;
                if (vehicleQuickSelector.SelectedObjects != null)
                {
                    if (vehicleQuickSelector.SelectedObjects.Count == 1)
                        pVehicleID = vehicleQuickSelector.SelectedObjects[0].ID.ToString();
                    else
                        for (int i = 0; i < vehicleQuickSelector.SelectedObjects.Count; i++)
                            pVehicleID += vehicleQuickSelector.SelectedObjects[i].ID.ToString() + (i < vehicleQuickSelector.SelectedObjects.Count - 1 ? "," : string.Empty);
                }

                string pVehicleGroupID = cmbVehicleGroup.SelectedItem != null ? (cmbVehicleGroup.SelectedItem as VehicleGroup).ID.ToString() : null;

                // The project's single selected object is read first; a non-null multi-selection
                // then replaces it, so the list wins when both are set.
                string pProjectClientID = null;
                if (projectQuickSelector.SelectedObject != null)
                {
                    pProjectClientID = (projectQuickSelector.SelectedObject as Project).ID.ToString();
                }

                if (projectQuickSelector.SelectedObjects != null)
                {
                    if (projectQuickSelector.SelectedObjects.Count == 1)
                        pProjectClientID = projectQuickSelector.SelectedObjects[0].ID.ToString();
                    else
                        for (int i = 0; i < projectQuickSelector.SelectedObjects.Count; i++)
                            pProjectClientID += projectQuickSelector.SelectedObjects[i].ID.ToString() + (i < projectQuickSelector.SelectedObjects.Count - 1 ? "," : string.Empty);
                }

                // The subproject follows the same order: single object first, then the
                // multi-selection if there is one.
                string pProjectSupplierID = null;
                if (subprojectQuickSelector.SelectedObject != null)
                {
                    pProjectSupplierID = (subprojectQuickSelector.SelectedObject as Project).ID.ToString();
                }
                if (subprojectQuickSelector.SelectedObjects != null)
                {
                    if (subprojectQuickSelector.SelectedObjects.Count == 1)
                        pProjectSupplierID = subprojectQuickSelector.SelectedObjects[0].ID.ToString();
                    else
                        for (int i = 0; i < subprojectQuickSelector.SelectedObjects.Count; i++)
                            pProjectSupplierID += subprojectQuickSelector.SelectedObjects[i].ID.ToString() + (i < subprojectQuickSelector.SelectedObjects.Count - 1 ? "," : string.Empty);
                }

                string pProductID = null;
                if (productQuickSelector.SelectedObjects != null)
                {
                    if (productQuickSelector.SelectedObjects.Count == 1)
                        pProductID = productQuickSelector.SelectedObjects[0].ID.ToString();
                    else
                        for (int i = 0; i < productQuickSelector.SelectedObjects.Count; i++)
                            pProductID += productQuickSelector.SelectedObjects[i].ID.ToString() + (i < productQuickSelector.SelectedObjects.Count - 1 ? "," : string.Empty);
                }

                string pProductGroupID = cmbProductGroup.SelectedItem != null ? (cmbProductGroup.SelectedItem as ProductGroup).ID.ToString() : null;

                string pProductTypeID = cmbProductType.SelectedItem != null ? (cmbProductType.SelectedItem as ProductType).ID.ToString() : null;

                string pFromPlaceID = null;
                if (fromPlaceQuickSelector.SelectedObjects != null)
                {
                    if (fromPlaceQuickSelector.SelectedObjects.Count == 1)
                        pFromPlaceID = fromPlaceQuickSelector.SelectedObjects[0].ID.ToString();
                    else
                        for (int i = 0; i < fromPlaceQuickSelector.SelectedObjects.Count; i++)
                            pFromPlaceID += fromPlaceQuickSelector.SelectedObjects[i].ID.ToString() + (i < fromPlaceQuickSelector.SelectedObjects.Count - 1 ? "," : string.Empty);
                }



                string pToPlaceID = null;
                if (toPlaceQuickSelector.SelectedObjects != null)
                {
                    if (toPlaceQuickSelector.SelectedObjects.Count == 1)
                        pToPlaceID = toPlaceQuickSelector.SelectedObjects[0].ID.ToString();
                    else
                        for (int i = 0; i < toPlaceQuickSelector.SelectedObjects.Count; i++)
                            pToPlaceID += toPlaceQuickSelector.SelectedObjects[i].ID.ToString() + (i < toPlaceQuickSelector.SelectedObjects.Count - 1 ? "," : string.Empty);
                }

                string pStorageID = null;
                if (storageQuickSelector.SelectedObjects != null)
                {
                    if (storageQuickSelector.SelectedObjects.Count == 1)
                        pStorageID = storageQuickSelector.SelectedObjects[0].ID.ToString();
                    else
                        for (int i = 0; i < storageQuickSelector.SelectedObjects.Count; i++)
                            pStorageID += storageQuickSelector.SelectedObjects[i].ID.ToString() + (i < storageQuickSelector.SelectedObjects.Count - 1 ? "," : string.Empty);
                }

                // Only the selectors' single selected objects are read for the two users, so each
                // contributes at most one ID.
                string pUser1ID = user1QuickSelector.SelectedObject != null ? (user1QuickSelector.SelectedObject as User).ID.ToString() : null;

                string pUser2ID = user2QuickSelector.SelectedObject != null ? (user2QuickSelector.SelectedObject as User).ID.ToString() : null;

                // With weighing types in use, the direction combo holds ProjectType objects and
                // their ID is taken; otherwise its SelectedValue is used. The two cases are routed
                // to different procedure parameters later.
                string pDirection = null;
                if (EDLibrary.UseWeighingType)
                    pDirection = cmbDirection.SelectedItem != null ? (cmbDirection.SelectedItem as ProjectType).ID.ToString() : null;
                else
                    pDirection = cmbDirection.SelectedItem != null ? cmbDirection.SelectedValue.ToString() : null;

                // Convert.ToInt32 turns the check box into "1" or "0", so these two are never
                // empty and always reach the procedure quoted.
                string pTareUsed = Convert.ToInt32(chkTareUsed.Checked).ToString();

                string pManual = Convert.ToInt32(chkManual.Checked).ToString();

                // Cards are filtered by their RefNo field rather than by ID.
                string pCardNo = null;
                if (cardQuickSelector.SelectedObjects != null)
                {
                    if (cardQuickSelector.SelectedObjects.Count == 1)
                        pCardNo = cardQuickSelector.SelectedObjects[0]["RefNo"].ValueAsString();
                    else
                        for (int i = 0; i < cardQuickSelector.SelectedObjects.Count; i++)
                            pCardNo += cardQuickSelector.SelectedObjects[i]["RefNo"].ValueAsString() + (i < cardQuickSelector.SelectedObjects.Count - 1 ? "," : string.Empty);
                }

                string pRouteID = null;
                if (routeQuickSelector.SelectedObjects != null)
                {
                    if (routeQuickSelector.SelectedObjects.Count == 1)
                        pRouteID = routeQuickSelector.SelectedObjects[0].ID.ToString();
                    else
                        for (int i = 0; i < routeQuickSelector.SelectedObjects.Count; i++)
                            pRouteID += routeQuickSelector.SelectedObjects[i].ID.ToString() + (i < routeQuickSelector.SelectedObjects.Count - 1 ? "," : string.Empty);
                }
                // For Mobile_Waste_Entry departments the route selector lists counties: the route
                // filter is cleared and the selected objects' CountyNo values are passed as the
                // county filter instead.
                string pCountyNo = null;
                if (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Mobile_Waste_Entry)
                {
                    pRouteID = null;
                    if (routeQuickSelector.SelectedObjects != null)
                    {
                        if (routeQuickSelector.SelectedObjects.Count == 1)
                            pCountyNo = routeQuickSelector.SelectedObjects[0]["CountyNo"].ToString();
                        else
                            for (int i = 0; i < routeQuickSelector.SelectedObjects.Count; i++)
                                pCountyNo += routeQuickSelector.SelectedObjects[i]["CountyNo"].ToString() + (i < routeQuickSelector.SelectedObjects.Count - 1 ? "," : string.Empty);
                    }
                }

                // Weighings are filtered by their department running number (DepRunningNo), not by
                // ID.
                string pWeighingID = null;

                if (weighingQuickSelector.SelectedObjects != null)
                {
                    if (weighingQuickSelector.SelectedObjects.Count == 1)
                        pWeighingID = weighingQuickSelector.SelectedObjects[0]["DepRunningNo"].ToString();
                    else
                        for (int i = 0; i < weighingQuickSelector.SelectedObjects.Count; i++)
                            pWeighingID += weighingQuickSelector.SelectedObjects[i]["DepRunningNo"].ToString() + (i < weighingQuickSelector.SelectedObjects.Count - 1 ? "," : string.Empty);

                }

                // The notes text is used only when searching in notes is switched on; otherwise
                // the filter stays null.
                string notes = null;
                if (mnuSearchForNotes.Checked)
                {
                    notes = txtNotes.Text;
                }





                // Payment, export state and external orders are each sent as a two-bit code: first
                // box adds 1, second adds 2, and none checked counts as both. So cash only gives
                // 1, credit only 2, both or neither 3.
                int pPayment = 0;
                int pExternalOrders = 0;
                if (chkShowCash.Checked)
                    pPayment++;
                if (chkShowCredit.Checked)
                    pPayment += 2;
                if (pPayment == 0)
                    pPayment = 3;

                int pExported = 0;
                if (chkNotExported.Checked)
                    pExported++;
                if (chkExported.Checked)
                    pExported += 2;
                if (pExported == 0)
                    pExported = 3;

                if (chkWithExternalOrders.Checked)
                    pExternalOrders++;
                if (chkWithoutExternalOrders.Checked)
                    pExternalOrders += 2;
                if (pExternalOrders == 0)
                    pExternalOrders = 3;

                // Every criterion becomes a ready SQL literal: empty or null turns into the bare
                // word Null, anything else is wrapped in single quotes, so the list "3,7" becomes
                // "'3,7'". Later comparisons test against the string "Null" to detect an unset
                // filter.
                pCompanyID = string.IsNullOrEmpty(pCompanyID) ? "Null" : "'" + pCompanyID + "'";
                pDepartmentID = string.IsNullOrEmpty(pDepartmentID) ? "Null" : "'" + pDepartmentID + "'";
                pClientID = string.IsNullOrEmpty(pClientID) ? "Null" : "'" + pClientID + "'";
                pSupplierID = string.IsNullOrEmpty(pSupplierID) ? "Null" : "'" + pSupplierID + "'"; ;
                pHaulierID = string.IsNullOrEmpty(pHaulierID) ? "Null" : "'" + pHaulierID + "'";
                pCustomerGroupID = string.IsNullOrEmpty(pCustomerGroupID) ? "Null" : "'" + pCustomerGroupID + "'";
                pSupplierGroupID = string.IsNullOrEmpty(pSupplierGroupID) ? "Null" : "'" + pSupplierGroupID + "'";
                pHaulierGroupID = string.IsNullOrEmpty(pHaulierGroupID) ? "Null" : "'" + pHaulierGroupID + "'";
                pVehicleID = string.IsNullOrEmpty(pVehicleID) ? "Null" : "'" + pVehicleID + "'";
                pVehicleGroupID = string.IsNullOrEmpty(pVehicleGroupID) ? "Null" : "'" + pVehicleGroupID + "'";
                pProjectClientID = string.IsNullOrEmpty(pProjectClientID) ? "Null" : "'" + pProjectClientID + "'";
                pProjectSupplierID = string.IsNullOrEmpty(pProjectSupplierID) ? "Null" : "'" + pProjectSupplierID + "'";
                pProductID = string.IsNullOrEmpty(pProductID) ? "Null" : "'" + pProductID + "'";
                pProductGroupID = string.IsNullOrEmpty(pProductGroupID) ? "Null" : "'" + pProductGroupID + "'";
                pProductTypeID = string.IsNullOrEmpty(pProductTypeID) ? "Null" : "'" + pProductTypeID + "'";
                pFromPlaceID = string.IsNullOrEmpty(pFromPlaceID) ? "Null" : "'" + pFromPlaceID + "'";
                pToPlaceID = string.IsNullOrEmpty(pToPlaceID) ? "Null" : "'" + pToPlaceID + "'";
                pStorageID = string.IsNullOrEmpty(pStorageID) ? "Null" : "'" + pStorageID + "'";
                pUser1ID = string.IsNullOrEmpty(pUser1ID) ? "Null" : "'" + pUser1ID + "'";
                pUser2ID = string.IsNullOrEmpty(pUser2ID) ? "Null" : "'" + pUser2ID + "'";
                // Card numbers, weighing numbers, ExportedID, county numbers and notes can hold
                // free text, so embedded single quotes are doubled before quoting; "O'Neil"
                // becomes "'O''Neil'".
                pCardNo = string.IsNullOrEmpty(pCardNo) ? "Null" : "'" + pCardNo.Replace("'", "''") + "'";
                pDirection = string.IsNullOrEmpty(pDirection) ? "Null" : "'" + pDirection + "'";
                pTareUsed = string.IsNullOrEmpty(pTareUsed) ? "Null" : "'" + pTareUsed + "'";
                pManual = string.IsNullOrEmpty(pManual) ? "Null" : "'" + pManual + "'";
                pRouteID = string.IsNullOrEmpty(pRouteID) ? "Null" : "'" + pRouteID + "'";
                pWeighingID = string.IsNullOrEmpty(pWeighingID) ? "Null" : "'" + pWeighingID.Replace("'", "''") + "'";
                // ExportedID is a class field, not a local; it is quoted here and set back to null
                // after the data source is built, so a value applies to one run only.
                ExportedID = string.IsNullOrEmpty(ExportedID) ? "Null" : "'" + ExportedID.Replace("'", "''") + "'";
                pCountyNo = string.IsNullOrEmpty(pCountyNo) ? "Null" : "'" + pCountyNo.Replace("'", "''") + "'";
                notes = string.IsNullOrEmpty(notes) ? "Null" : "'" + notes.Replace("'", "''") + "'";


                // Errors while filling variables are reported in a message box, but the report is
                // still built and shown afterwards.
                try
                {

                    // Weight format: with no department chosen and DeptDisplayUnitDecimals set to
                    // something other than -1, that setting gives the number of decimals;
                    // otherwise EDLibrary.DefaultUnitDecimals does. With 2 the pattern is
                    // "###,###,##0.00".
                    string pUnitDecimals;
                    if ((cmbDepartment.SelectedItem == null) && DBAccess.GetAppSettingValue("DeptDisplayUnitDecimals", -1, null, null, null).Value != "-1")
                        pUnitDecimals = "###,###,##0." + new string(Convert.ToChar("0"), Convert.ToInt32(DBAccess.GetAppSettingValue("DeptDisplayUnitDecimals", 0, null, null, null).Value));
                    else
                        pUnitDecimals = "###,###,##0." + new string(Convert.ToChar("0"), EDLibrary.DefaultUnitDecimals);

                    // Each variable is set only if the template declares it, so templates use any
                    // subset of these names.
                    if (report.Dictionary.Variables.Contains("StartDate"))
                        report.Dictionary.Variables["StartDate"].Value = pDateFrom.ToString(iv);
                    if (report.Dictionary.Variables.Contains("EndDate"))
                        report.Dictionary.Variables["EndDate"].Value = pDateTo.ToString(iv);
                    if (report.Dictionary.Variables.Contains("Department"))
                    {
                        // With multiple-department selection on, the Department variable lists the
                        // chosen department names joined by ", " with the final separator trimmed,
                        // e.g. "North, South".
                        if (mnuMultipleDepartmentSelection.Checked && departmentsQuickSelectorControl.SelectedObjects != null)
                        {
                            string pDep = string.Empty;
                            foreach (PersistentObject po in departmentsQuickSelectorControl.SelectedObjects)
                                pDep += po["Name"].ValueAsString() + ", ";
                            report.Dictionary.Variables["Department"].Value = pDep.TrimEnd(new char[] { ' ', ',' });
                        }
                        else
                            report.Dictionary.Variables["Department"].Value = cmbDepartment.SelectedItem != null ? (cmbDepartment.SelectedItem as Department).Name : null;
                    }
                    // With zero decimals the pattern ends in a bare dot, "###,###,##0.", which is
                    // removed to give "###,###,##0".
                    if (report.Dictionary.Variables.Contains("WeightsFormat"))
                        report.Dictionary.Variables["WeightsFormat"].Value = pUnitDecimals.EndsWith(".") ? pUnitDecimals.Replace(".", string.Empty) : pUnitDecimals;
                    if (report.Dictionary.Variables.Contains("CurrencyFormat"))
                        report.Dictionary.Variables["CurrencyFormat"].Value = "###,###,##0." + new string(Convert.ToChar("0"), EDLibrary.DefaultCurrencyDecimals);

                    if (report.Dictionary.Variables.Contains("CustomDateFormat"))
                        report.Dictionary.Variables["CustomDateFormat"].Value = EDLibrary.CustomDateFormat;
                    // Where no company or department is chosen, these ID variables receive "0".
                    if (report.Dictionary.Variables.Contains("CompanyID"))
                        report.Dictionary.Variables["CompanyID"].Value = cmbCompany.SelectedItem != null ? (cmbCompany.SelectedItem as Company).ID.ToString() : "0";
                    if (report.Dictionary.Variables.Contains("DepartmentID"))
                        report.Dictionary.Variables["DepartmentID"].Value = cmbDepartment.SelectedItem != null ? (cmbDepartment.SelectedItem as Department).ID.ToString() : "0";
                    // The ID variables receive the bare lists without quotes, with "0" when the
                    // filter is unset. ProductGroupID and ProductTypeID fall back to the text
                    // "null" instead, and ClientGroupID further down to "1".
                    if (report.Dictionary.Variables.Contains("ClientID"))
                        report.Dictionary.Variables["ClientID"].Value = pClientID != "Null" ? clientIDs.Replace("'", "").TrimEnd(new char[] { ',' }) : "0";
                    if (report.Dictionary.Variables.Contains("ProjectID"))
                        report.Dictionary.Variables["ProjectID"].Value = pProjectClientID != "Null" ? pProjectClientID.Replace("'", "").TrimEnd(new char[] { ',' }) : "0";
                    if (report.Dictionary.Variables.Contains("ProductID"))
                        report.Dictionary.Variables["ProductID"].Value = pProductID != "Null" ? pProductID.Replace("'", "").TrimEnd(new char[] { ',' }) : "0";
                    if (report.Dictionary.Variables.Contains("ProductGroupID"))
                        report.Dictionary.Variables["ProductGroupID"].Value = pProductGroupID != "Null" ? pProductGroupID.Replace("'", "").TrimEnd(new char[] { ',' }) : "null";
                    if (report.Dictionary.Variables.Contains("ProductTypeID"))
                        report.Dictionary.Variables["ProductTypeID"].Value = pProductTypeID != "Null" ? pProductTypeID.Replace("'", "").TrimEnd(new char[] { ',' }) : "null";
                    if (report.Dictionary.Variables.Contains("VehicleID"))
                        report.Dictionary.Variables["VehicleID"].Value = pVehicleID != "Null" ? pVehicleID.Replace("'", "").TrimEnd(new char[] { ',' }) : "0";
                    // These variables come from class fields rather than from the criteria
                    // controls.
                    if (report.Dictionary.Variables.Contains("PriceListID"))
                        report.Dictionary.Variables["PriceListID"].Value = m_PriceListID.ToString();
                    if (report.Dictionary.Variables.Contains("ExtraInfo"))
                        report.Dictionary.Variables["ExtraInfo"].Value = m_ExtraInfo;
                    if (report.Dictionary.Variables.Contains("ExternalOrderID"))
                        report.Dictionary.Variables["ExternalOrderID"].Value = m_ExternalOrderID.ToString();
                    if (report.Dictionary.Variables.Contains("TransportRouteID"))
                        report.Dictionary.Variables["TransportRouteID"].Value = m_TransportRouteID.ToString();
                    if (report.Dictionary.Variables.Contains("CashRegisterID"))
                        report.Dictionary.Variables["CashRegisterID"].Value = m_CashRegisterID.ToString();
                    if (report.Dictionary.Variables.Contains("IsZReport"))
                        report.Dictionary.Variables["IsZReport"].Value = m_IsZReport.ToString();
                    if (report.Dictionary.Variables.Contains("ZReportID"))
                        report.Dictionary.Variables["ZReportID"].Value = m_ZReportID.ToString();
                    if (report.Dictionary.Variables.Contains("ClientGroupID"))
                        report.Dictionary.Variables["ClientGroupID"].Value = pCustomerGroupID != "Null" ? pCustomerGroupID.Replace("'", "") : "1";
                    // DepRunningNo takes the weighing selector's displayed text, not the collected
                    // running numbers.
                    if (report.Dictionary.Variables.Contains("DepRunningNo"))
                        report.Dictionary.Variables["DepRunningNo"].Value = weighingQuickSelector.Text;
                    if (report.Dictionary.Variables.Contains("SupplierID"))
                        report.Dictionary.Variables["SupplierID"].Value = pSupplierID != "Null" ? pSupplierID.Replace("'", "").Trim(new char[] { ',' }) : "0";


                    // Totals of check and cash payments over Orders that are not deleted and have
                    // Status = 2, with S2_DateTime strictly between the start and end of the
                    // range.
                    if (report.Dictionary.Variables.Contains("TotalCheckAmount"))
                    {
                        report.Dictionary.Variables["TotalCheckAmount"].Value = DBAccess.GetSum("Orders",
                            "AmountPaidCheck", " RecordDeleted = 0 AND Status = 2" +
                            " AND (S2_DateTime > '" + pDateFrom.ToString(iv) +
                            "' AND S2_DateTime < '" + pDateTo.ToString(iv) + "')").ToString();
                    }
                    if (report.Dictionary.Variables.Contains("TotalCashAmount"))
                    {
                        report.Dictionary.Variables["TotalCashAmount"].Value = DBAccess.GetSum("Orders",
                            "AmountPaidCash", "RecordDeleted = 0 AND Status = 2" +
                             " AND (S2_DateTime > '" + pDateFrom.ToString(iv) +
                            "' AND S2_DateTime < '" + pDateTo.ToString(iv) + "')").ToString();
                    }
                    // The average unit price is taken over order lines of non-deleted Status = 2
                    // orders, with the same exclusive date bounds.
                    if (report.Dictionary.Variables.Contains("AverageProductPrice"))
                    {
                        report.Dictionary.Variables["AverageProductPrice"].Value = Engine.GetAgregateFunction("AVG", "OrderLines",
                            "ProdUnitPrice", "RecordDeleted = 0 AND OrderID IN (SELECT ID FROM Orders WHERE RecordDeleted = 0 AND Status = 2)" +
                             " AND (S2_DateTime > '" + pDateFrom.ToString(iv) +
                            "' AND S2_DateTime < '" + pDateTo.ToString(iv) + "')").ToString();
                    }




                    if (report.Dictionary.Variables.Contains("MediaPath"))
                        report.Dictionary.Variables["MediaPath"].Value = BOLibrary.MediaPath;


                    // FilterBy summarises the active criteria as lines of "LABEL: shown text"
                    // joined by CR LF; unset criteria contribute an empty string. The supplier
                    // label is "Seller" in the weighing system and "Supplier" elsewhere.
                    string vehicle = vehicleQuickSelector.SelectedObjects != null ? Properties.Resources.Vehicle.ToUpper() + ": " + vehicleQuickSelector.Text + "\r" + "\n" : string.Empty;
                    string vehicleGroup = cmbVehicleGroup.SelectedItem != null ? Properties.Resources.VehicleGroup.ToUpper() + ": " + cmbVehicleGroup.Text + "\r" + "\n" : string.Empty;
                    string client = customerQuickSelector.SelectedObjects != null ? Properties.Resources.Customer.ToUpper() + ": " + customerQuickSelector.Text + "\r" + "\n" : string.Empty;
                    string clientGroup = cmbCustomerGroup.SelectedItem != null ? Properties.Resources.ClientGroup.ToUpper() + ": " + cmbCustomerGroup.Text + "\r" + "\n" : string.Empty;
                    string supplier = EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem ? (supplierQuickSelector.SelectedObjects != null ? Properties.Resources.Seller.ToUpper() + ": " + supplierQuickSelector.Text + "\r" + "\n" : string.Empty) : (supplierQuickSelector.SelectedObjects != null ? Properties.Resources.Supplier.ToUpper() + ": " + supplierQuickSelector.Text + "\r" + "\n" : string.Empty);
                    string supplierGroup = cmbSuplierGroup.SelectedItem != null ? Properties.Resources.Supplier.ToUpper() + ": " + cmbSuplierGroup.Text + "\r" + "\n" : string.Empty;
                    string haulier = haulierQuickSelector.SelectedObjects != null ? Properties.Resources.Haulier.ToUpper() + ": " + haulierQuickSelector.Text + "\r" + "\n" : string.Empty;
                    string haulierGroup = cmbHaulierGroup.SelectedItem != null ? Properties.Resources.Haulier.ToUpper() + ": " + cmbHaulierGroup.Text + "\r" + "\n" : string.Empty;
                    string project_Client = projectQuickSelector.SelectedObjects != null ? Properties.Resources.Project.ToUpper() + ": " + projectQuickSelector.Text + "\r" + "\n" : string.Empty;
                    string project_Supplier = subprojectQuickSelector.SelectedObjects != null ? Properties.Resources.SubProject.ToUpper() + ": " + subprojectQuickSelector.Text + "\r" + "\n" : string.Empty;
                    string fromPlace = fromPlaceQuickSelector.SelectedObjects != null ? Properties.Resources.FromPlace.ToUpper() + ": " + fromPlaceQuickSelector.Text + "\r" + "\n" : string.Empty;
                    string toPlace = toPlaceQuickSelector.SelectedObjects != null ? Properties.Resources.ToPlace.ToUpper() + ": " + toPlaceQuickSelector.Text + "\r" + "\n" : string.Empty;
                    string product = productQuickSelector.SelectedObjects != null ? Properties.Resources.Product.ToUpper() + ": " + productQuickSelector.Text + "\r" + "\n" : string.Empty;
                    string productGroup = cmbProductGroup.SelectedItem != null ? Properties.Resources.ProductGroup.ToUpper() + ": " + cmbProductGroup.Text + "\r" + "\n" : string.Empty;
                    string productType = cmbProductType.SelectedItem != null ? Properties.Resources.ProductType.ToUpper() + ": " + cmbProductType.Text + "\r" + "\n" : string.Empty;
                    string storage = storageQuickSelector.SelectedObjects != null ? Properties.Resources.Storage.ToUpper() + ": " + storageQuickSelector.Text + "\r" + "\n" : string.Empty;
                    string direction = cmbDirection.SelectedItem != null ? Properties.Resources.Direction.ToUpper() + ": " + cmbDirection.Text + "\r" + "\n" : string.Empty;
                    string card = cardQuickSelector.SelectedObjects != null ? Properties.Resources.Card.ToUpper() + ": " + cardQuickSelector.Text + "\r" + "\n" : string.Empty;
                    // For Mobile_Waste_Entry departments the route line is labelled as a county,
                    // matching the county filter built earlier.
                    string route = routeQuickSelector.SelectedObjects != null ? (BOLibrary.CurrentDepartment.BusinessType == BusinessTypes.Mobile_Waste_Entry ? Properties.Resources.County.ToUpper() : Properties.Resources.Route.ToUpper()) + ": " + routeQuickSelector.Text + "\r" + "\n" : string.Empty;
                    string user1 = user1QuickSelector.SelectedObjects != null ? Properties.Resources.User.ToUpper() + ": " + user1QuickSelector.Text + "\r" + "\n" : string.Empty;
                    string tare = chkTareUsed.Checked ? (Properties.Resources.Tare.ToUpper() + ":" + chkTareUsed.Checked.ToString()) + "\r" + "\n" : string.Empty; ;
                    string manual = chkManual.Checked ? Properties.Resources.Manual.ToUpper() + ":" + chkManual.Checked.ToString() : string.Empty;
                    string weighingID = weighingQuickSelector.SelectedObjects != null ? Properties.Resources.WeighingNo.ToUpper() + ": " + weighingQuickSelector.Text + "\r" + "\n" : string.Empty;
                    string showCash = chkShowCash.Checked ? Properties.Resources.ShowCash + "\r" + "\n" : string.Empty;
                    string showCredit = chkShowCredit.Checked ? Properties.Resources.ShowCredit + "\r" + "\n" : string.Empty;
                    string withExternalOrders = chkWithExternalOrders.Checked ? Properties.Resources.WithExternalOrders + "\r" + "\n" : string.Empty;
                    string withoutExternalOrders = chkWithoutExternalOrders.Checked ? Properties.Resources.WithoutExternalOrders + "\r" + "\n" : string.Empty;

                    string retVal = vehicle + vehicleGroup + client + clientGroup + supplier + supplierGroup + haulier + haulierGroup + project_Client + project_Supplier + fromPlace + toPlace + product + productGroup + productType + storage + direction + card + route + user1 + tare + manual + weighingID + showCash + showCredit + withExternalOrders + withoutExternalOrders;

                    // A non-empty m_FilterByEx replaces the generated summary entirely.
                    if (!string.IsNullOrEmpty(m_FilterByEx))
                        retVal = m_FilterByEx;
                    if (report.Dictionary.Variables.Contains("FilterBy"))
                        report.Dictionary.Variables["FilterBy"].Value = retVal.ToString();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Properties.Resources.Warning,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // The new data source, named DataSource1 on the connection "Connection", receives
                // the procedure call built below. It replaces the template's own data source only
                // in the single-source "datasource1" case further down.
                StiSqlSource source = new StiSqlSource("Connection", "DataSource1", "DataSource1");
                // The date format is probed against the database: a query compares RecordCreated
                // with a date whose day is 31. If the server rejects that literal as month first,
                // the catch switches to day-first format.
                string dateTimeFormat = "MM/dd/yyyy HH:mm";
                try
                {
                    DBAccess.Exists("AppSettings", "RecordCreated < '" + new DateTime(2011, 01, 31).ToString(dateTimeFormat) + "'");
                }
                catch
                {
                    dateTimeFormat = "dd/MM/yyyy HH:mm";
                }

                try
                {
                    // Public weighing writes the dates with the probed format; other setups use
                    // iv. Both build the same EXEC of OrdersDetails with every criterion literal.
                    // In both, pDirection goes to @ProjectTypeID when weighing types are used and
                    // to @Direction otherwise, the other receiving Null.
                    if (EDLibrary.PublicWeighing)
                    {

                        source.SqlCommand = string.Format
                        (" DECLARE\t@return_value int " +

                        "EXEC\t@return_value = [dbo].[OrdersDetails] " +
                        "@StartDate = '" + pDateFrom.ToString(dateTimeFormat) + "', " +
                        "@EndDate = '" + pDateTo.ToString(dateTimeFormat) + "', " +
                        "@CompanyID = " + pCompanyID + ", " +
                        "@DepartmentID = " + pDepartmentID + ", " +
                        "@ClientID = " + pClientID + ", " +
                        "@SupplierID = " + pSupplierID + ", " +
                        "@HaulierID = " + pHaulierID + ", " +
                        "@ClientGroupID = " + pCustomerGroupID + ", " +
                        "@VehicleID = " + pVehicleID + ", " +
                        "@VehicleGroupID = " + pVehicleGroupID + ", " +
                        "@ProjectClientID = " + pProjectSupplierID + ", " +
                        "@ProjectSupplierID = " + pProjectClientID + ", " +
                        "@ProductID = " + pProductID + ", " +
                        "@ProductGroupID = " + pProductGroupID + ", " +
                        "@ProductTypeID = " + pProductTypeID + ", " +
                        "@FromPlaceID = " + pFromPlaceID + ", " +
                        "@ToPlaceID = " + pToPlaceID + ", " +
                        "@StorageID = " + pStorageID + ", " +
                        "@S1_UserID = " + pUser1ID + ", " +
                        "@S2_UserID = " + pUser2ID + ", " +
                        "@CardNo = " + pCardNo + ", " +
                        "@Direction = " + (EDLibrary.UseWeighingType ? "Null" : pDirection) + ", " +
                        "@TareUsed = " + pTareUsed + ", " +
                        "@Manual = " + pManual + ", " +
                        "@RouteID = " + pRouteID + ", " +
                        "@ExportedID = " + ExportedID + ", " +
                        "@WeighingID = NULL,  @DepRunningNo = " + pWeighingID + ", " +
                        "@Payment = " + pPayment.ToString() + ", " +
                        "@ExternalOrders = " + pExternalOrders.ToString() + ", " +
                        "@ProjectTypeID = " + (EDLibrary.UseWeighingType ? pDirection : "Null") + ", " +
                        "@Exported = " + pExported.ToString() + ", " +
                        "@OnlyInsideInterval = " + pOnlyInsideInterval.ToString() + ", " +
                        "@SupplierGroupID = " + pSupplierGroupID + ", " +
                        "@HaulierGroupID = " + pHaulierGroupID + ", " +
                        "@CountyNo = " + pCountyNo + ", " +
                        "@Notes = " + notes + " " +
                        "SELECT\t'Return Value' = @return_value ");
                    }
                    else

                        source.SqlCommand = string.Format
                        (" DECLARE\t@return_value int " +

                        "EXEC\t@return_value = [dbo].[OrdersDetails] " +
                        "@StartDate = '" + pDateFrom.ToString(iv) + "', " +
                        "@EndDate = '" + pDateTo.ToString(iv) + "', " +
                        "@CompanyID = " + pCompanyID + ", " +
                        "@DepartmentID = " + pDepartmentID + ", " +
                        "@ClientID = " + pClientID + ", " +
                        "@SupplierID = " + pSupplierID + ", " +
                        "@HaulierID = " + pHaulierID + ", " +
                        "@ClientGroupID = " + pCustomerGroupID + ", " +
                        "@VehicleID = " + pVehicleID + ", " +
                        "@VehicleGroupID = " + pVehicleGroupID + ", " +
                        "@ProjectClientID = " + pProjectClientID + ", " +
                        "@ProjectSupplierID = " + pProjectSupplierID + ", " +
                        "@ProductID = " + pProductID + ", " +
                        "@ProductGroupID = " + pProductGroupID + ", " +
                        "@ProductTypeID = " + pProductTypeID + ", " +
                        "@FromPlaceID = " + pFromPlaceID + ", " +
                        "@ToPlaceID = " + pToPlaceID + ", " +
                        "@StorageID = " + pStorageID + ", " +
                        "@S1_UserID = " + pUser1ID + ", " +
                        "@S2_UserID = " + pUser2ID + ", " +
                        "@CardNo = " + pCardNo + ", " +
                        "@Direction = " + (EDLibrary.UseWeighingType ? "Null" : pDirection) + ", " +
                        "@TareUsed = " + pTareUsed + ", " +
                        "@Manual = " + pManual + ", " +
                        "@RouteID = " + pRouteID + ", " +
                        "@ExportedID = " + ExportedID + ", " +
                        "@WeighingID =  NULL, @DepRunningNo = " + pWeighingID + ", " +
                        "@Payment = " + pPayment.ToString() + ", " +
                        "@ExternalOrders = " + pExternalOrders.ToString() + ", " +
                        "@ProjectTypeID = " + (EDLibrary.UseWeighingType ? pDirection : "Null") + ", " +
                        "@Exported = " + pExported.ToString() + ", " +
                        "@OnlyInsideInterval = " + pOnlyInsideInterval.ToString() + ", " +
                        "@SupplierGroupID = " + pSupplierGroupID + ", " +
                        "@HaulierGroupID = " + pHaulierGroupID + ", " +
                        "@CountyNo = " + pCountyNo + ", " +
                        "@Notes = " + notes + " " +
                        "SELECT\t'Return Value' = @return_value ");


                    // In the weighing system, a template whose file path contains "inventory" in
                    // any case gets a call with @Type set to INVENTORY and without the trailing
                    // filter parameters.
                    if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                        if (report.ReportFile.ToLower().Contains("inventory"))
                        {
                            source.SqlCommand = string.Format
                          (" DECLARE\t@return_value int " +

                          "EXEC\t@return_value = [dbo].[OrdersDetails] " +
                          "@StartDate = '" + pDateFrom.ToString(dateTimeFormat) + "', " +
                          "@EndDate = '" + pDateTo.ToString(dateTimeFormat) + "', " +
                          "@CompanyID = " + pCompanyID + ", " +
                          "@DepartmentID = " + pDepartmentID + ", " +
                          "@ClientID = " + pClientID + ", " +
                          "@SupplierID = " + pSupplierID + ", " +
                          "@HaulierID = " + pHaulierID + ", " +
                          "@ClientGroupID = " + pCustomerGroupID + ", " +
                          "@VehicleID = " + pVehicleID + ", " +
                          "@VehicleGroupID = " + pVehicleGroupID + ", " +
                          "@ProjectClientID = " + pProjectClientID + ", " +
                          "@ProjectSupplierID = " + pProjectSupplierID + ", " +
                          "@ProductID = " + pProductID + ", " +
                          "@ProductGroupID = " + pProductGroupID + ", " +
                          "@ProductTypeID = " + pProductTypeID + ", " +
                          "@FromPlaceID = " + pFromPlaceID + ", " +
                          "@ToPlaceID = " + pToPlaceID + ", " +
                          "@StorageID = " + pStorageID + ", " +
                          "@S1_UserID = " + pUser1ID + ", " +
                          "@S2_UserID = " + pUser2ID + ", " +
                          "@CardNo = " + pCardNo + ", " +
                        "@Direction = " + (EDLibrary.UseWeighingType ? "Null" : pDirection) + ", " +
                          "@TareUsed = " + pTareUsed + ", " +
                          "@Manual = " + pManual + ", " +
                          "@RouteID = " + pRouteID + ", " +
                          "@ExportedID = " + ExportedID + ", " +
                          "@WeighingID =  NULL, @DepRunningNo = " + pWeighingID + ", " +
                          "@Payment = " + pPayment + ", " +
                          "@ExternalOrders = " + pExternalOrders + ", " +
                          "@Type = " + "INVENTORY" + ", " +
                        "@ProjectTypeID = " + (EDLibrary.UseWeighingType ? pDirection : "Null") + ", " +
                        "@Exported = " + pExported.ToString() + " " +
                          "SELECT\t'Return Value' = @return_value ");
                        }


                    // An alias containing "Inventory" (case-sensitive) then overrides any earlier
                    // command with a call to OrdersDetailsInventory, so for such templates this
                    // later assignment is the one kept.
                    if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                        if (report.ReportAlias.Contains("Inventory"))
                        {
                            source.SqlCommand = string.Format
                          (" DECLARE\t@return_value int " +

                          "EXEC\t@return_value = [dbo].[OrdersDetailsInventory] " +
                          "@StartDate = '" + pDateFrom.ToString(dateTimeFormat) + "', " +
                          "@EndDate = '" + pDateTo.ToString(dateTimeFormat) + "', " +
                          "@CompanyID = " + pCompanyID + ", " +
                          "@DepartmentID = " + pDepartmentID + ", " +
                          "@ClientID = " + pClientID + ", " +
                          "@SupplierID = " + pSupplierID + ", " +
                          "@HaulierID = " + pHaulierID + ", " +
                          "@ClientGroupID = " + pCustomerGroupID + ", " +
                          "@VehicleID = " + pVehicleID + ", " +
                          "@VehicleGroupID = " + pVehicleGroupID + ", " +
                          "@ProjectClientID = " + pProjectClientID + ", " +
                          "@ProjectSupplierID = " + pProjectSupplierID + ", " +
                          "@ProductID = " + pProductID + ", " +
                          "@ProductGroupID = " + pProductGroupID + ", " +
                          "@ProductTypeID = " + pProductTypeID + ", " +
                          "@FromPlaceID = " + pFromPlaceID + ", " +
                          "@ToPlaceID = " + pToPlaceID + ", " +
                          "@StorageID = " + pStorageID + ", " +
                          "@S1_UserID = " + pUser1ID + ", " +
                          "@S2_UserID = " + pUser2ID + ", " +
                          "@CardNo = " + pCardNo + ", " +
                        "@Direction = " + (EDLibrary.UseWeighingType ? "Null" : pDirection) + ", " +
                          "@TareUsed = " + pTareUsed + ", " +
                          "@Manual = " + pManual + ", " +
                          "@RouteID = " + pRouteID + ", " +
                          "@ExportedID = " + ExportedID + ", " +
                          "@WeighingID =  NULL, @DepRunningNo = " + pWeighingID + ", " +
                          "@Payment = " + pPayment + ", " +
                          "@ExternalOrders = " + pExternalOrders + ", " +
                          "@Type = " + "INVENTORY" + ", " +
                        "@ProjectTypeID = " + (EDLibrary.UseWeighingType ? pDirection : "Null") + ", " +
                        "@Exported = " + pExported.ToString() + " " +
                          "SELECT\t'Return Value' = @return_value ");
                        }

                    // A template whose first data source is named "productsource" has that
                    // source's own command replaced with a ProductDetails call taking only the
                    // product, group and type filters.
                    if (report.DataSources.Items[0].Dictionary.DataSources.Items[0].Name.ToLower() == "productsource")
                    {
                        StiSqlSource sqlSource = report.Dictionary.DataSources.Items[0] as StiSqlSource;
                        sqlSource.SqlCommand = string.Format
                          (" DECLARE\t@return_value int " +

                          "EXEC\t@return_value = [dbo].[ProductDetails] " +
                          "@ProductID = " + pProductID + ", " +
                          "@ProductGroupID = " + pProductGroupID + ", " +
                          "@ProductTypeID = " + pProductTypeID + " " +
                          "SELECT\t'Return Value' = @return_value ");
                    }

                    // The police media report reuses its template's query with a MediaDate window
                    // and, when suppliers are chosen, an IN list of their IDs with the quotes
                    // stripped, e.g. "'3,7'" becomes "Suppliers.ID IN (3,7)".
                    if (report.ReportFile.Contains("Police_Media Report.mrt"))
                    {
                        source.SqlCommand = (report.DataSources[0] as StiSqlSource).SqlCommand;
                        source.SqlCommand += " WHERE (MediaDate > '" + pDateFrom.ToString(iv) + "' AND MediaDate < '" + pDateTo.ToString(iv) + "')";

                        source.SqlCommand += pSupplierID != "Null" ? " AND Suppliers.ID IN (" + pSupplierID.Replace("'", "") + ")" : string.Empty;
                    }
                }
                catch (Exception)
                {
                }


                // Only templates with exactly one data source get the built command. "datasource1"
                // templates swap in the new source; "datasourcesp" templates have their own
                // parameters filled in; any other single source gets the plain-query criteria
                // appended.
                if (report.DataSources.Items.Length == 1)
                {
                    if (report.DataSources.Items[0].Dictionary.DataSources.Items[0].Name.ToLower() == "datasource1")
                    {

                        // The template's own command picks the procedure variant: if it calls
                        // OrdersDetailsEx, OrdersDetails1 or OrdersDetails2, the built call is
                        // renamed to match. For example "[dbo].[OrdersDetails]" becomes
                        // "[dbo].[OrdersDetails1]".
                        if ((report.Dictionary.DataSources.Items[0] as StiSqlSource).SqlCommand.Contains("OrdersDetailsEx"))
                            source.SqlCommand = source.SqlCommand.Replace("OrdersDetails", "OrdersDetailsEx");
                        if ((report.Dictionary.DataSources.Items[0] as StiSqlSource).SqlCommand.Contains("OrdersDetails1"))
                            source.SqlCommand = source.SqlCommand.Replace("OrdersDetails", "OrdersDetails1");
                        if ((report.Dictionary.DataSources.Items[0] as StiSqlSource).SqlCommand.Contains("OrdersDetails2"))
                            source.SqlCommand = source.SqlCommand.Replace("OrdersDetails", "OrdersDetails2");
                        // The template's sources are dropped and the built one added; Connect and
                        // SynchronizeColumns then read the procedure's result columns so the
                        // report's bands can bind to them.
                        report.DataSources.Clear();

                        report.Dictionary.DataSources.Add(source);

                        report.Dictionary.Connect();
                        try
                        {
                            source.SynchronizeColumns();
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }

                        (report.Dictionary.DataSources.Items[0] as StiSqlSource).SqlCommand = source.SqlCommand;
                        (report.Dictionary.DataSources.Items[0] as StiSqlSource).CommandTimeout = 300;

                        // Only on the machine named by
                        // ManagerLibrary.ComputerNameInRealEnvironment is the rewritten template
                        // saved back over its .mrt file, with the police media report excluded.
                        if (Environment.MachineName.Trim() == ManagerLibrary.ComputerNameInRealEnvironment.Trim())
                            if (!report.ReportFile.Contains("Police_Media Report.mrt"))
                                report.Save((cmbReports.SelectedItem as DataRowView)["Value"].ToString());
                    }
                    else if (report.DataSources.Items[0].Dictionary.DataSources.Items[0].Name.ToLower() == "datasourcesp")
                    {
                        // The stored-procedure template's command holds bare parameter names; each
                        // name is replaced by an assignment, e.g. "@StartDate" becomes
                        // "@StartDate='2024-01-01 00:00:00.000'" in invariant culture, and product
                        // and storage receive their quoted lists or Null.
                        if (sender != null)
                        {
                            (report.Dictionary.DataSources.Items[0] as StiSqlSource).SqlCommand = (report.Dictionary.DataSources.Items[0] as StiSqlSource).SqlCommand.Replace("@StartDate", "@StartDate='" + pDateFrom.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "'")
                                .Replace("@EndDate", "@EndDate='" + pDateTo.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "'")
                                .Replace("@ProductID", "@ProductID=" + pProductID)
                                .Replace("@StorageID", "@StorageID=" + pStorageID);
                        }
                        else
                        {
                            (report.Dictionary.DataSources.Items[0] as StiSqlSource).SqlCommand = (report.Dictionary.DataSources.Items[0] as StiSqlSource).SqlCommand.Replace("@StartDate", "@StartDate=null")
                                .Replace("@EndDate", "@EndDate='" + dateTo.Value.ToString("yyyy-MM-dd HH:mm:ss.fff") + "'")
                                .Replace("@ProductID", "@ProductID=" + pProductID)
                                .Replace("@StorageID", "@StorageID=" + pStorageID);
                        }
                    }
                    else
                    {
                        (report.Dictionary.DataSources.Items[0] as StiSqlSource).SqlCommand += CreateSQLCritera(report.ReportAlias, clientIDs, pProjectClientID, pCompanyID);
                    }

                }

                // Image reports (two data sources and an Images variable) run the built command,
                // read its rows, add four bitmap columns, and fill the latest signature and
                // fingerprint for each row from the current department's orders in the date range.
                if (report.DataSources.Items.Length == 2 && report.Dictionary.Variables.Contains("Images"))
                {

                    (report.Dictionary.DataSources.Items[0] as StiSqlSource).SqlCommand = source.SqlCommand;
                    // The order rows are read through the first data source's dictionary as the
                    // data set for DataSource1.
                    ds = report.DataSources.Items[0].Dictionary.GetDataSet("DataSource1");
                    GenericCollection orders = new GenericCollection("Orders");
                    orders.Criteria = "RecordDeleted = 0 AND DepartmentID = "
                        + BOLibrary.CurrentDepartment.ID.ToString()
                        + " AND (S2_DateTime > '" + pDateFrom.ToString(iv) + "' AND S2_DateTime < '" + pDateTo.ToString(iv) + "')";

                    orders.ReadCollection();
                    foreach (DataTable dt in ds.Tables)
                    {
                        // The four bitmap columns are added before the table is cloned into ds2,
                        // so the copy carries them.
                        DataColumn signatureColumn = new DataColumn("SignatureImage", typeof(Bitmap));
                        dt.Columns.Add(signatureColumn);
                        DataColumn fingerPringColumn = new DataColumn("FingerprintImage", typeof(Bitmap));
                        dt.Columns.Add(fingerPringColumn);
                        DataColumn latestSignatureColumn = new DataColumn("LatestSignature", typeof(Bitmap));
                        dt.Columns.Add(latestSignatureColumn);
                        DataColumn latestFingerprintColumn = new DataColumn("LatestFingerprint", typeof(Bitmap));
                        dt.Columns.Add(latestFingerprintColumn);




                        // ds2 takes the table's schema only once; rows are copied in one at a time
                        // with ImportRow.
                        if (ds2.Tables.Count == 0)
                            ds2.Tables.Add(dt.Clone());

                        foreach (DataRow dr in dt.Rows)
                        {
                            // Each row is matched to orders by supplier RefNo. Every matching
                            // order overwrites the images, so the last match in the collection is
                            // the one kept.
                            foreach (Order order in orders)
                            {
                                if (order.Supplier.RefNo.ToString() == dr["SupplierRefNo"].ToString())
                                {
                                    // An empty stored path means the image is held on the order
                                    // itself; otherwise it is loaded from that path under the
                                    // media folder.
                                    if (order.SignaturePath == string.Empty)
                                        dr["LatestSignature"] = order.Signature;
                                    else
                                        dr["LatestSignature"] = ImageHelper.GetImageFromFile(BOLibrary.MediaPath + "\\" + order.SignaturePath);

                                    if (order.FingerPrintPath == string.Empty)
                                        dr["LatestFingerprint"] = order.Fingerprint;
                                    else
                                        dr["LatestFingerprint"] = ImageHelper.GetImageFromFile(BOLibrary.MediaPath + "\\" + order.FingerPrintPath);
                                }
                            }
                            ds2.Tables[0].ImportRow(dr);
                        }
                        // Only the first table of the data set is processed.
                        break;
                    }
                    // The copied rows, now with images, are registered as DataSource2.
                    ds2.DataSetName = "DataSource2";
                    report.RegData(ds2);
                }
                // Inventory reports recompute the average cost and average sale price of each
                // non-deleted product from its order lines and write them back to the product.
                if (report.Dictionary.Variables.Contains("INVENTORY"))
                {
                    GenericCollection prods = new GenericCollection("Products");
                    prods.Criteria = "RecordDeleted = 0";

                    prods.ReadCollection();

                    foreach (Product prod in prods)
                    {
                        Inventory obj = new Inventory();
                        obj.RefNo = prod.RefNo;
                        obj.Name = prod.Name;

                        GenericCollection orderLines = new GenericCollection("OrderLines");
                        // The date filter uses the chosen range with inclusive bounds; without it
                        // the last 30 days up to now are used.
                        if (m_UseDateFilter)
                            orderLines.Criteria = "RecordDeleted = 0 AND ProductRefNo = " + prod.RefNo.ToString() + " AND (S2_DateTime >= '" + pDateFrom.ToString(iv) + "' AND S2_DateTime <= '" + pDateTo.ToString(iv) + "')";
                        else
                            orderLines.Criteria = "RecordDeleted = 0 AND ProductRefNo = " + prod.RefNo.ToString() + " AND (S2_DateTime >= '" + DateTime.Now.AddDays(-30).ToString(iv) + "' AND S2_DateTime <= '" + DateTime.Now.ToString(iv) + "')";

                        orderLines.ReadCollection();

                        decimal purchaseValue = 0;
                        decimal purchasAmount = 0;
                        decimal sellValue = 0;
                        decimal sellAmount = 0;

                        // Products counted in "Count" units sum the M3stk quantity; all others sum
                        // Net. Orders that are deleted or that have INVENTORY ADJUSTMENT as client
                        // or supplier are skipped.
                        if (prod.Unit.Name == "Count")
                        {
                            foreach (OrderLine ol in orderLines)
                            {
                                if (ol.Order.IsDeleted == false && ol.Order.Client.Name != "INVENTORY ADJUSTMENT" && ol.Order.Supplier.Name != "INVENTORY ADJUSTMENT")
                                {
                                    // Direction true counts the line as a purchase, false as a
                                    // sale; each side sums quantity and TotalNetPrice.
                                    if (ol.Order.Direction == true)
                                    {
                                        purchaseValue = purchaseValue + ol.M3stk;
                                        purchasAmount = purchasAmount + ol.TotalNetPrice();
                                    }
                                    else
                                    {
                                        sellValue = sellValue + ol.M3stk;
                                        sellAmount = sellAmount + ol.TotalNetPrice();
                                    }
                                }
                            }
                        }
                        else
                        {
                            foreach (OrderLine ol in orderLines)
                            {
                                if (ol.Order.IsDeleted == false && ol.Order.Client.Name != "INVENTORY ADJUSTMENT" && ol.Order.Supplier.Name != "INVENTORY ADJUSTMENT")
                                {
                                    if (ol.Order.Direction == true)
                                    {
                                        purchaseValue = purchaseValue + ol.Net;
                                        purchasAmount = purchasAmount + ol.TotalNetPrice();
                                    }
                                    else
                                    {
                                        sellValue = sellValue + ol.Net;
                                        sellAmount = sellAmount + ol.TotalNetPrice();
                                    }
                                }
                            }
                        }

                        // Average = amount / quantity, left at 0 when the quantity is 0 so no
                        // division by zero occurs. "Ton (US)" averages are multiplied by 2000: 500
                        // over a Net of 10000 gives 0.05 × 2000 = 100.
                        if (purchaseValue != 0)
                        {
                            if (prod.Unit.Name == "Ton (US)")
                                obj.AverageCost = purchasAmount / purchaseValue * 2000;
                            else
                                obj.AverageCost = purchasAmount / purchaseValue;
                        }
                        else
                            obj.AverageCost = 0;
                        if (sellValue != 0)
                            if (prod.Unit.Name == "Ton (US)")
                                obj.AveragePrice = sellAmount / sellValue * 2000;
                            else
                                obj.AveragePrice = sellAmount / sellValue;
                        else
                            obj.AveragePrice = 0;

                        // The averages are written back to the product record before the next
                        // product is read.
                        prod.AveragePrice = obj.AveragePrice;
                        prod.AverageCost = obj.AverageCost;
                        prod.Write();

                        // The Products table is re-read and registered as DataSource2 on each
                        // pass, so the registration after the last product carries every average
                        // written in this run.
                        DataSet prodDataSet = Engine.ExtecuteSQLReturnDataset("SELECT * FROM Products WHERE RecordDeleted = 0");
                        prodDataSet.DataSetName = "DataSource2";
                        report.RegData(prodDataSet);

                    }
                    // Without the date filter, the from-date picker and the StartDate variable are
                    // moved to 30 days back to show the window that was used.
                    if (!m_UseDateFilter)
                    {

                        dateFrom.Value = DateTime.Now.AddDays(-30);
                        if (report.Dictionary.Variables.Contains("StartDate"))
                            report.Dictionary.Variables["StartDate"].Value = DateTime.Now.AddDays(-30).ToString();
                    }

                }
                // Cleared so the next report run starts without an export filter.
                ExportedID = null;
                try
                {

                    // The report is localized with the first two letters of the culture name, e.g.
                    // "de-DE" gives "de"; failures are ignored and the report keeps its text.
                    report.LocalizeReport(LocLibrary.CultureInfo.ToString().Substring(0, 2));
                }
                catch
                {

                }

                try
                {

                    // Compile must come before Render; a failure in either is shown in a topmost
                    // modal error form, and the code below still runs.
                    report.Compile();
                    report.Render();
                }
                catch (Exception ex)
                {
                    ErrorForm ef = new ErrorForm(ex, ErrorType.Stimulsoft, true);
                    ef.TopMost = true;
                    ef.ShowDialog();

                }

                // Export-only mode writes a PDF to m_ExportFileName and shows no preview.
                // Otherwise the PDF is written only when m_ExportWhenRun is set, and the report is
                // then shown.
                if (m_ExportOmly)
                {
                    report.ExportDocument(StiExportFormat.Pdf, m_ExportFileName);
                }
                else
                {

                    if (m_ExportWhenRun)
                    {
                        report.ExportDocument(StiExportFormat.Pdf, m_ExportFileName);
                    }
                    try
                    {
                        this.rptPreview.Report = report;
                        // Reports with a CashRegisterID variable open zoomed to one whole page and
                        // make the viewer visible; all others fit the page width.
                        if (report.Dictionary.Variables.Contains("CashRegisterID"))
                        {
                            this.rptPreview.InvokeZoomOnePage();
                            this.Visible = true;
                        }
                        else
                            this.rptPreview.InvokeZoomPageWidth();
                        // SetSize is called and m_FilterVisible is cleared only when no debugger
                        // is attached.
                        if (!System.Diagnostics.Debugger.IsAttached)
                        {
                            this.SetSize();
                            m_FilterVisible = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("test" + ex.Message);
                    }
                    finally
                    {
                        Cursor = Cursors.Default;
                    }
                    // ds2 is emptied after display so rows from this run are not carried into the
                    // next image report.
                    if (ds2.Tables.Count != 0)
                        ds2.Clear();
                }
            }


        }

        #endregion


    }
}
