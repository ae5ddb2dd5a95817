/*
 * Runs a saved Stimulsoft report unattended and e-mails the result for a schedule. It loads the
 * .mrt file from the media or base Reports folder and fills report variables from the arguments
 * and the viewer's current filter controls. It rewrites the report's SQL source into a call to the
 * OrdersDetails stored procedure, over a date window set by the schedule type. Optional branches
 * attach signature and fingerprint images, or recompute and store product average cost and price,
 * before the rendered report is exported to PDF or CSV under Reports\ScheduledReports and mailed.
 * It shares the ds, ds2, iv and m_ fields and the filter controls with the rest of ReportsViewer,
 * and returns false only when the report file is missing or the modified report cannot be saved.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.Editors;
using TelreTia.Common.Editors.Forms;
using TelreTia.Common.Editors.Properties;
using TelreTia.Common.Helpers;
using TelreTia.Common.Localization;
using TelreTia.Common.Scanners;
using TelreTia.Common.UIControls;
using Stimulsoft.Base;
using Stimulsoft.Base.Design;
using Stimulsoft.Report;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Dictionary;
using Stimulsoft.Report.Export;
using Order = TelreTia.Common.BusinessObjects.Order;

namespace TelreTia.Common.Editors
{
	public partial class ReportsViewer : Content, IUICustomize
	{
        #region autorunReportMethod
        public bool AutoRunReport(string reportName, int? clientID, int? supplierID, int? haulierID, string email, int contactID, int scheduleType, DateTime todate)
        {
            // The wait cursor is set back to the default only on the path that ends by sending the
            // e-mail.
            this.Cursor = Cursors.WaitCursor;
          
            #region Report and Global variables
            // A fresh report instance per run, so variables and data sources changed below never
            // carry over from an earlier call.
            StiReport report = new StiReport();
            // Designer and runtime strings come from the Editors resources in the current culture.
            report.GlobalizationManager = new GlobalizationManager("TelreTia.Common.Editors.Properties.Resources", LocLibrary.CultureInfo);
            // The localization file is named after the culture, so for a culture of en-US it is
            // Reports\en-US.xml.
            FileInfo info = new FileInfo(AppDomain.CurrentDomain.BaseDirectory + "\\Reports\\" + LocLibrary.CultureInfo.ToString() + ".xml");

            // The default location is the Reports folder under the application base directory; the
            // branches below may redirect it.
            FileInfo reportPath1 = new FileInfo(AppDomain.CurrentDomain.BaseDirectory + "\\Reports\\" + reportName);

            // In the weighing system both the localization file and the report come from the
            // Reports folder under the media path instead.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                info = new FileInfo(BOLibrary.MediaPath + "\\Reports\\" + LocLibrary.CultureInfo.ToString() + ".xml");
                reportPath1 = new FileInfo(BOLibrary.MediaPath + "\\Reports\\" + reportName);
            }
            else
            {
                // The ContactReports subfolder is preferred whenever it exists, even if this
                // particular report is not in it; the existence check at the next step then fails
                // the run.
                if (new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory  + "\\Reports\\ContactReports").Exists)
                    reportPath1 = new FileInfo(AppDomain.CurrentDomain.BaseDirectory + "\\Reports\\ContactReports\\" + reportName);
            }

            // A missing localization file is not an error; the library keeps its built-in strings.
            if (info.Exists)
                StiConfig.LoadLocalization(info.FullName);

            // A missing report file ends the run before any variable, query or file is touched.
            if (!reportPath1.Exists)
            {
                return false;
            }
            // For the weighing system this path is the same one tested above; otherwise the
            // resolved reportPath1 is used, which may be the ContactReports copy.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                report.Load(BOLibrary.MediaPath  + "\\Reports\\" + reportName);
            else
                report.Load(reportPath1.FullName);

            // The alias is the bare file name without its .mrt extension, so a reportName of
            // Sales.mrt gives the alias Sales, which CreateSQLCritera receives further down.
            report.ReportAlias = new System.IO.FileInfo(reportName).Name.Replace(".mrt", string.Empty);

            ((StiSqlDatabase)report.Dictionary.Databases.Items[0]).ConnectionString = DBAccess.ConnectionString;

            // With the sorting window option off, a second page is removed from two-page reports
            // unless that page is aliased DetailsPage. Reports with any other page count keep
            // every page.
            if (!mnuShowSortingWindow.Checked)
            {
                if (report.Pages.Count == 2)
                {
                    if (report.Pages.Items[1].Alias != "DetailsPage")
                        report.Pages.Remove(report.Pages.Items[1]);
                }
            }

            // The two dates bound every query and variable below, and iv formats them for
            // variables and criteria.
            DateTime dateFromFormatted, dateToFormatted;
            string dept, allowedDepartments, xClientID;
            // A present ID becomes a quoted SQL literal, so 12 gives '12'. A null becomes the bare
            // keyword Null, ready to paste into the procedure call.
            string supplierIDStr = supplierID.HasValue ? "'" + supplierID.ToString() + "'" : "Null";
            string haulierIDStr = haulierID.HasValue ? "'" + haulierID.ToString() + "'" : "Null";
            #region Unused filters
            // These stay as the SQL keyword Null in the procedure call and as 0 in the matching
            // report variables. The only exception is productGroupID, which the client-name check
            // below can set to 1.
            string clientGroupID = "Null",
                vehicleID = "Null",
                vehicleGroupID = "Null",
                projectClientID = "Null",
                projectSupplierID = "Null",
                productID = "Null",
                productGroupID = "Null",
                fromPlaceID = "Null",
                toPlaceID = "Null",
                storageID = "Null",
                s1UserID = "Null",
                s2UserID = "Null",
                cardNo = "Null",
                direction = "Null",
                tareUsed = "Null",
                manual = "Null",
                routeID = "Null",
                exportedID = "Null",
                runningNo = "Null",
                productTypeID = "Null";
            #endregion

            // Today at midnight is the start date for any scheduleType other than 0, 1 or 2.
            dateFromFormatted = DateTime.Now.Date;
            dateToFormatted = todate;

            // The window ends at todate and reaches back one day, one week or one calendar month.
            // For example, a weekly run with todate at 06:00 on the 15th starts at 06:00 on the
            // 8th.
            if (scheduleType == 0) // Daily
                dateFromFormatted = todate.AddDays(-1);
            else if (scheduleType == 1) // Weekly
                dateFromFormatted = todate.AddDays(-7);
            else if (scheduleType == 2) // Monthly
                dateFromFormatted = todate.AddMonths(-1);

            // dept is never assigned a value later, so @CompanyID is always passed as Null.
            dept = null;
            allowedDepartments = GetAllowedDepartments();
            // The checkbox state becomes 1 or 0 for the @OnlyInsideInterval argument.
            int useWeighingNo = chkOnlyInsideInterval.Checked ? 1 : 0;

            // A report whose AllClients variable is 1 ignores the clientID argument, so the query
            // and the ClientID variable run unfiltered by client.
            if (report.Dictionary.Variables.Contains("AllClients") && report.Dictionary.Variables["AllClients"].Value == "1")
                clientID = null;


            // This reads the report's own DepartmentID before that variable is overwritten further
            // down with the selected department, so the stored value still wins as the department
            // filter.
            if (report.Dictionary.Variables.Contains("DepartmentID") && !string.IsNullOrEmpty(report.Dictionary.Variables["DepartmentID"].Value))
                allowedDepartments = report.Dictionary.Variables["DepartmentID"].Value;


            // Because dept is null here, this always yields Null.
            dept = string.IsNullOrEmpty(dept) ? "Null" : "'" + dept + "'";
            // Empty or 0 becomes Null. Otherwise single quotes are doubled and the value is
            // wrapped in quotes, so 3,5 becomes '3,5'.
            allowedDepartments = (!string.IsNullOrEmpty(allowedDepartments) && !(allowedDepartments == "0")) ? "'" + allowedDepartments.Replace("'", "''") + "'" : "Null";

            // Uses clientID after the AllClients check, so that setting yields Null here. A value
            // of 7 gives '7'.
            xClientID = clientID.HasValue ? "'" + clientID + "'" : "Null";

            // For a client whose lower-cased name contains a fixed substring, the whole window
            // moves back one day and the product-group filter is set. A null clientID converts to
            // 0. Any failure while reading the client leaves the dates and filter unchanged.
            try
            {
                Client cl = new Client();
                cl.Read(Convert.ToInt32(clientID));
                if (cl.Name.ToLower().Contains("vital"))
                {
                    dateFromFormatted = dateFromFormatted.AddDays(-1);
                    dateToFormatted = dateToFormatted.AddDays(-1);
                    productGroupID = "1";
                }
            }
            catch { }

            try
            {
                // Example: with AppUnitDecimals set to 2, the format is ###,###,##0.00.
                string format;
                // With no department selected, the decimals come from the AppUnitDecimals setting;
                // otherwise from EDLibrary.DefaultUnitDecimals.
                if (cmbDepartment.SelectedItem == null)
                    format = "###,###,##0." + new String(Convert.ToChar("0"), Convert.ToInt32(DBAccess.GetAppSettingValue("AppUnitDecimals", 0, null, null, null).Value));
                else
                    format = "###,###,##0." + new String(Convert.ToChar("0"), EDLibrary.DefaultUnitDecimals);
                        
                // Each variable is set only if the report defines it, so reports may declare any
                // subset without errors.
                if (report.Dictionary.Variables.Contains("StartDate"))
                    report.Dictionary.Variables["StartDate"].Value = dateFromFormatted.ToString(iv);
                if (report.Dictionary.Variables.Contains("EndDate"))
                    report.Dictionary.Variables["EndDate"].Value = dateToFormatted.ToString(iv);

                // The department name comes from the combo box, not from the allowedDepartments
                // value used in the query.
                if (report.Dictionary.Variables.Contains("Department"))
                    report.Dictionary.Variables["Department"].Value = cmbDepartment.SelectedItem != null ? (cmbDepartment.SelectedItem as Department).Name : null;

                if (report.Dictionary.Variables.Contains("WeightsFormat"))
                    report.Dictionary.Variables["WeightsFormat"].Value = format;

                if (report.Dictionary.Variables.Contains("CurrencyFormat"))
                    report.Dictionary.Variables["CurrencyFormat"].Value =
                        "###,###,##0." + new String(Convert.ToChar("0"), EDLibrary.DefaultCurrencyDecimals);

                if (report.Dictionary.Variables.Contains("CustomDateFormat"))
                    report.Dictionary.Variables["CustomDateFormat"].Value = EDLibrary.CustomDateFormat;

                // CompanyID, and DepartmentID below, fall back to the text 0 when nothing is
                // selected in their combo box.
                if (report.Dictionary.Variables.Contains("CompanyID"))
                    report.Dictionary.Variables["CompanyID"].Value =
                        cmbCompany.SelectedItem != null ? (cmbCompany.SelectedItem as Company).ID.ToString() : "0";

                if (report.Dictionary.Variables.Contains("DepartmentID"))
                    report.Dictionary.Variables["DepartmentID"].Value =
                        cmbDepartment.SelectedItem != null ? (cmbDepartment.SelectedItem as Department).ID.ToString() : "0";

                // The report gets the quoted form, for example '7', or 0 when there is no client
                // filter.
                if (report.Dictionary.Variables.Contains("ClientID"))
                    report.Dictionary.Variables["ClientID"].Value = (xClientID != "Null" ? xClientID : "0");

                // The list values have their quotes and a trailing comma stripped. In this method
                // they are all Null, so these variables receive 0.
                if (report.Dictionary.Variables.Contains("ProjectID"))
                    report.Dictionary.Variables["ProjectID"].Value = projectClientID != "Null" ? projectClientID.Replace("'", "").TrimEnd(',') : "0";

                if (report.Dictionary.Variables.Contains("ProductID"))
                    report.Dictionary.Variables["ProductID"].Value = productID != "Null" ? productID.Replace("'", "").TrimEnd(',') : "0";

                if (report.Dictionary.Variables.Contains("VehicleID"))
                    report.Dictionary.Variables["VehicleID"].Value = vehicleID != "Null" ? vehicleID.Replace("'", "").TrimEnd(',') : "0";

                if (report.Dictionary.Variables.Contains("PriceListID"))
                    report.Dictionary.Variables["PriceListID"].Value = m_PriceListID.ToString();

                if (report.Dictionary.Variables.Contains("ExtraInfo"))
                    report.Dictionary.Variables["ExtraInfo"].Value = m_ExtraInfo;


                // Both payment totals sum non-deleted Status 2 orders whose S2_DateTime lies
                // strictly between the two dates; the ends are excluded.
                if (report.Dictionary.Variables.Contains("TotalCheckAmount"))
                {
                    report.Dictionary.Variables["TotalCheckAmount"].Value =
                        DBAccess.GetSum("Orders", "AmountPaidCheck", " RecordDeleted = 0 AND Status = 2 AND (S2_DateTime > '" + dateFromFormatted.ToString(iv) + "' AND S2_DateTime < '" + dateToFormatted.ToString(iv) + "')").ToString();
                }
                if (report.Dictionary.Variables.Contains("TotalCashAmount"))
                {
                    report.Dictionary.Variables["TotalCashAmount"].Value =
                        DBAccess.GetSum("Orders", "AmountPaidCash", "RecordDeleted = 0 AND Status = 2 AND (S2_DateTime > '" + dateFromFormatted.ToString(iv) + "' AND S2_DateTime < '" + dateToFormatted.ToString(iv) + "')").ToString();
                }
                // The average is over the ProdUnitPrice of non-deleted order lines in the same
                // strict window, and only for lines whose order is non-deleted with Status 2.
                if (report.Dictionary.Variables.Contains("AverageProductPrice"))
                {
                    report.Dictionary.Variables["AverageProductPrice"].Value =
                        Engine.GetAgregateFunction("AVG", "OrderLines", "ProdUnitPrice", "RecordDeleted = 0 AND OrderID IN (SELECT ID FROM Orders WHERE RecordDeleted = 0 AND Status = 2) AND (S2_DateTime > '" + dateFromFormatted.ToString(iv) + "' AND S2_DateTime < '" + dateToFormatted.ToString(iv) + "')").ToString();
                }
                if (report.Dictionary.Variables.Contains("MediaPath"))
                    report.Dictionary.Variables["MediaPath"].Value = BOLibrary.MediaPath;

                // Every caption part follows the same pattern. It is the upper-cased label, a
                // colon and the control's text plus a line break, for example VEHICLE: followed by
                // the selector text, and it is empty when nothing is selected.
                string vehicleFilter = vehicleQuickSelector.SelectedObjects != null ? Resources.Vehicle.ToUpper() + ": " + vehicleQuickSelector.Text + "\r\n" : String.Empty;
                string vehicleGroupFilter = cmbVehicleGroup.SelectedItem != null ? Resources.VehicleGroup.ToUpper() + ": " + cmbVehicleGroup.Text + "\r\n" : String.Empty;
                string customerFilter = customerQuickSelector.SelectedObjects != null ? Resources.Customer.ToUpper() + ": " + customerQuickSelector.Text + "\r\n" : String.Empty;
                string customerGroupFilter = cmbCustomerGroup.SelectedItem != null ? Resources.ClientGroup.ToUpper() + ": " + cmbCustomerGroup.Text + "\r\n" : String.Empty;
                // The weighing system labels the supplier selector with the Seller resource; other
                // applications use Supplier.
                string supplierFilter;
                if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                    supplierFilter = supplierQuickSelector.SelectedObjects != null ? Resources.Seller.ToUpper() + ": " + supplierQuickSelector.Text + "\r\n" : String.Empty;
                else
                    supplierFilter = supplierQuickSelector.SelectedObjects != null ? Resources.Supplier.ToUpper() + ": " + supplierQuickSelector.Text + "\r\n" : String.Empty;
                // The supplier-group and haulier-group captions reuse the ClientGroup label.
                string supplierGroupFilter = cmbSuplierGroup.SelectedItem != null ? Resources.ClientGroup.ToUpper() + ": " + cmbSuplierGroup.Text + "\r\n" : String.Empty;
                string haulierFilter = haulierQuickSelector.SelectedObjects != null ? Resources.Haulier.ToUpper() + ": " + haulierQuickSelector.Text + "\r\n" : String.Empty;
                string haulierGroupFilter = cmbHaulierGroup.SelectedItem != null ? Resources.ClientGroup.ToUpper() + ": " + cmbHaulierGroup.Text + "\r\n" : String.Empty;
                string projectFilter = projectQuickSelector.SelectedObjects != null ? Resources.Project.ToUpper() + ": " + projectQuickSelector.Text + "\r\n" : String.Empty;
                string subProjectFilter = subprojectQuickSelector.SelectedObjects != null ? Resources.SubProject.ToUpper() + ": " + subprojectQuickSelector.Text + "\r\n" : String.Empty;
                string fromPlaceFilter = fromPlaceQuickSelector.SelectedObjects != null ? Resources.FromPlace.ToUpper() + ": " + fromPlaceQuickSelector.Text + "\r\n" : String.Empty;
                string toPlaceFilter = toPlaceQuickSelector.SelectedObjects != null ? Resources.ToPlace.ToUpper() + ": " + toPlaceQuickSelector.Text + "\r\n" : String.Empty;
                string productFilter = productQuickSelector.SelectedObjects != null ? Resources.Product.ToUpper() + ": " + productQuickSelector.Text + "\r\n" : String.Empty;
                string productGroupFilter = cmbProductGroup.SelectedItem != null ? Resources.ProductGroup.ToUpper() + ": " + cmbProductGroup.Text + "\r\n" : String.Empty;
                string productTypeFilter = cmbProductType.SelectedItem != null ? Resources.ProductType.ToUpper() + ": " + cmbProductType.Text + "\r\n" : String.Empty;
                string storageFilter = storageQuickSelector.SelectedObjects != null ? Resources.Storage.ToUpper() + ": " + storageQuickSelector.Text + "\r\n" : String.Empty;
                string directionFilter = cmbDirection.SelectedItem != null ? Resources.Direction.ToUpper() + ": " + cmbDirection.Text + "\r\n" : String.Empty;
                string cardFilter = cardQuickSelector.SelectedObjects != null ? Resources.Card.ToUpper() + ": " + cardQuickSelector.Text + "\r\n" : String.Empty;
                string routeFilter = routeQuickSelector.SelectedObjects != null ? Resources.Route.ToUpper() + ": " + routeQuickSelector.Text + "\r\n" : String.Empty;
                string userFilter = user1QuickSelector.SelectedObjects != null ? Resources.User.ToUpper() + ": " + user1QuickSelector.Text + "\r\n" : String.Empty;
                // The tare and manual parts have no space after the colon and print the boolean,
                // for example TARE:True.
                string tareFilter = chkTareUsed.Checked ? Resources.Tare.ToUpper() + ":" + chkTareUsed.Checked.ToString() + "\r\n" : String.Empty;
                string manualFilter = chkManual.Checked ? Resources.Manual.ToUpper() + ":" + chkManual.Checked.ToString() : String.Empty;
                string weighingFilter = weighingQuickSelector.SelectedObjects != null ? Resources.WeighingNo.ToUpper() + ": " + weighingQuickSelector.Text + "\r\n" : String.Empty;
                string cashFilter;
                string creditFilter;
                string extOrders = chkWithExternalOrders.Checked ? Resources.WithExternalOrders + "\r\n" : String.Empty;
                string withoutExtOrders = chkWithoutExternalOrders.Checked ? Resources.WithoutExternalOrders + "\r\n" : String.Empty;

                #region cash/credit filters
                cashFilter = chkShowCash.Checked ? Resources.ShowCash + "\r\n" : String.Empty;
                creditFilter = chkShowCredit.Checked ? Resources.ShowCredit + "\r\n" : String.Empty;
                #endregion
                // The order of this concatenation is the order of the lines in the report's
                // FilterBy caption.
                string filters = vehicleFilter
                                + vehicleGroupFilter
                                + customerFilter
                                + customerGroupFilter
                                + supplierFilter
                                + supplierGroupFilter
                                + haulierFilter
                                + haulierGroupFilter
                                + projectFilter
                                + subProjectFilter
                                + fromPlaceFilter
                                + toPlaceFilter
                                + productFilter
                                + productGroupFilter
                                + productTypeFilter
                                + storageFilter
                                + directionFilter
                                + cardFilter
                                + routeFilter
                                + userFilter
                                + tareFilter
                                + manualFilter
                                + weighingFilter
                                + cashFilter
                                + creditFilter
                                + extOrders
                                + withoutExtOrders;
                // A non-empty m_FilterByEx replaces the whole caption built from the controls.
                if (!string.IsNullOrEmpty(m_FilterByEx))
                    filters = m_FilterByEx;
                if (report.Dictionary.Variables.Contains("FilterBy"))
                    report.Dictionary.Variables["FilterBy"].Value = filters.ToString();


            }
            catch (Exception excp)
            {
                // An error here only shows a message; the run continues with whatever variables
                // were already set.
                MessageBox.Show(excp.Message, Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The new source is bound to the connection named Connection and is named DataSource1,
            // the name the rest of the method looks for.
            StiSqlSource source = new StiSqlSource("Connection", "DataSource1", "DataSource1");
            string formatSQL = "MM/dd/yyyy HH:mm"; // !!! Must be in "Internet" format, ie "MM/dd/yyyy HH:mm"

            try
            {
                // The query compares against a fixed date in month-first form. If the server
                // rejects it, the day-first pattern is used for every date passed to the stored
                // procedure below.
                DBAccess.Exists("AppSettings", "RecordCreated < '" + new DateTime(2011, 01, 31).ToString(formatSQL) + "'");
            }
            catch
            {
                formatSQL = "dd/MM/yyyy HH:mm";
            }
            // Any error while building the command is ignored, and the source keeps whatever
            // command it had at that point.
            try
            {
                // Both branches call OrdersDetails with the same values here, because the two
                // project arguments are both Null. With EDLibrary.UseWeighingType, direction goes
                // to @ProjectTypeID and @Direction gets Null.
                if (EDLibrary.PublicWeighing)
                {
                    // String dates are quoted in formatSQL. ID arguments are already either quoted
                    // literals or Null, so the text can be concatenated as is.
                    source.SqlCommand = string.Format(" DECLARE	@return_value int  EXEC	@return_value = [dbo].[OrdersDetails] @StartDate = '" + dateFromFormatted.ToString(formatSQL) + "', @EndDate = '" + dateToFormatted.ToString(formatSQL) + "', @CompanyID = " + dept + ", @DepartmentID = " + allowedDepartments + ", @ClientID = " + xClientID + ", @SupplierID = " + supplierIDStr + ", @HaulierID = " + haulierIDStr + ", @ClientGroupID = " + clientGroupID + ", @VehicleID = " + vehicleID + ", @VehicleGroupID = " + vehicleGroupID + ", @ProjectClientID = " + projectSupplierID + ", @ProjectSupplierID = " + projectClientID + ", @ProductID = " + productID + ", @ProductGroupID = " + productGroupID + ", @FromPlaceID = " + fromPlaceID + ", @ToPlaceID = " + toPlaceID + ", @StorageID = " + storageID + ", @S1_UserID = " + s1UserID + ", @S2_UserID = " + s2UserID + ", @CardNo = " + cardNo + ", @Direction = " + (EDLibrary.UseWeighingType ? "Null" : direction) + ", @TareUsed = " + tareUsed + ", @Manual = " + manual + ", @RouteID = " + routeID + ", @ExportedID = " + exportedID + ", @WeighingID = NULL,  @DepRunningNo = " + runningNo + ", @Payment = 3, @ExternalOrders = 3, @ProductTypeID = " + productTypeID + ", @ProjectTypeID = " + (EDLibrary.UseWeighingType ? direction : "Null") + ",  @Exported = 3, @OnlyInsideInterval = " + useWeighingNo.ToString() + " SELECT	'Return Value' = @return_value ");
                }
                else
                    source.SqlCommand = string.Format(" DECLARE	@return_value int  EXEC	@return_value = [dbo].[OrdersDetails] @StartDate = '" + dateFromFormatted.ToString(formatSQL) + "', @EndDate = '" + dateToFormatted.ToString(formatSQL) + "', @CompanyID = " + dept + ", @DepartmentID = " + allowedDepartments + ", @ClientID = " + xClientID + ", @SupplierID = " + supplierIDStr + ", @HaulierID = " + haulierIDStr + ", @ClientGroupID = " + clientGroupID + ", @VehicleID = " + vehicleID + ", @VehicleGroupID = " + vehicleGroupID + ", @ProjectClientID = " + projectClientID + ", @ProjectSupplierID = " + projectSupplierID + ", @ProductID = " + productID + ", @ProductGroupID = " + productGroupID + ", @FromPlaceID = " + fromPlaceID + ", @ToPlaceID = " + toPlaceID + ", @StorageID = " + storageID + ", @S1_UserID = " + s1UserID + ", @S2_UserID = " + s2UserID + ", @CardNo = " + cardNo + ", @Direction = " + (EDLibrary.UseWeighingType ? "Null" : direction) + ", @TareUsed = " + tareUsed + ", @Manual = " + manual + ", @RouteID = " + routeID + ", @ExportedID = " + exportedID + ", @WeighingID =  NULL, @DepRunningNo = " + runningNo + ", @Payment = 3, @ExternalOrders = 3, @ProductTypeID = " + productTypeID + ", @ProjectTypeID = " + (EDLibrary.UseWeighingType ? direction : "Null") + ",  @Exported = 3, @OnlyInsideInterval = " + useWeighingNo.ToString() + " SELECT	'Return Value' = @return_value ");

                // Inventory reports in the weighing system use the same call without the
                // @OnlyInsideInterval argument.
                if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem && report.ReportFile.ToLower().Contains("inventory"))
                {
                    source.SqlCommand = string.Format(" DECLARE	@return_value int  EXEC	@return_value = [dbo].[OrdersDetails] @StartDate = '" + dateFromFormatted.ToString(formatSQL) + "', @EndDate = '" + dateToFormatted.ToString(formatSQL) + "', @CompanyID = " + dept + ", @DepartmentID = " + allowedDepartments + ", @ClientID = " + xClientID + ", @SupplierID = " + supplierIDStr + ", @HaulierID = " + haulierIDStr + ", @ClientGroupID = " + clientGroupID + ", @VehicleID = " + vehicleID + ", @VehicleGroupID = " + vehicleGroupID + ", @ProjectClientID = " + projectClientID + ", @ProjectSupplierID = " + projectSupplierID + ", @ProductID = " + productID + ", @ProductGroupID = " + productGroupID + ", @FromPlaceID = " + fromPlaceID + ", @ToPlaceID = " + toPlaceID + ", @StorageID = " + storageID + ", @S1_UserID = " + s1UserID + ", @S2_UserID = " + s2UserID + ", @CardNo = " + cardNo + ", @Direction = " + (EDLibrary.UseWeighingType ? "Null" : direction) + ", @TareUsed = " + tareUsed + ", @Manual = " + manual + ", @RouteID = " + routeID + ", @ExportedID = " + exportedID + ", @WeighingID =  NULL, @DepRunningNo = " + runningNo + ", @Payment = 3, @ExternalOrders = 3, @ProductTypeID = " + productTypeID + ", @ProjectTypeID = " + (EDLibrary.UseWeighingType ? direction : "Null") + ",  @Exported = 3 SELECT	'Return Value' = @return_value ");
                }
            }
            catch (Exception)
            { }
            // Only reports with exactly one data source are rewritten here. DataSource1 is
            // replaced outright, DataSourceSP has its @EndDate, @ProductID and @StorageID
            // placeholders filled in, and any other source gets the CreateSQLCritera text appended
            // to its command.
            if (report.DataSources.Items.Length == 1)
            {
                // For a DataSourceSP source, the end date is written with seconds and
                // milliseconds, and productID and storageID are Null in this method, which gives
                // @ProductID=Null.
                if (report.DataSources.Items[0].Dictionary.DataSources.Items[0].Name.ToLower() == "datasource1")
                {
                    // Each check looks at the report's original command. If it calls a variant
                    // procedure, the new call is renamed to match, so a report built on
                    // OrdersDetails2 gets [dbo].[OrdersDetails2].
                    if ((report.Dictionary.DataSources.Items[0] as StiSqlSource).SqlCommand.Contains("OrdersDetailsEx"))
                        source.SqlCommand = source.SqlCommand.Replace("OrdersDetails", "OrdersDetailsEx");
                    if ((report.Dictionary.DataSources.Items[0] as StiSqlSource).SqlCommand.Contains("OrdersDetails1"))
                        source.SqlCommand = source.SqlCommand.Replace("OrdersDetails", "OrdersDetails1");
                    if ((report.Dictionary.DataSources.Items[0] as StiSqlSource).SqlCommand.Contains("OrdersDetails2"))
                        source.SqlCommand = source.SqlCommand.Replace("OrdersDetails", "OrdersDetails2");
                    
                    // The old sources are removed before the new one is added, so Items[0] below
                    // refers to the new source.
                    report.DataSources.Clear();
                    report.Dictionary.DataSources.Add(source);
                    // Connecting first lets SynchronizeColumns run the query and read its result
                    // columns into the source.
                    report.Dictionary.Connect();
                    try
                    {
                        // A failure to read the columns is only shown; the run goes on with the
                        // source as it is.
                        source.SynchronizeColumns();
                    }
                    catch (Exception excp)
                    {
                        MessageBox.Show(excp.Message);
                    }
                    
                    (report.Dictionary.DataSources.Items[0] as StiSqlSource).SqlCommand = source.SqlCommand;
                    (report.Dictionary.DataSources.Items[0] as StiSqlSource).CommandTimeout = 300;
                    // The rewritten report, with its new command and a CommandTimeout of 300, is
                    // written back to the Reports folder under the media path or the base
                    // directory.
                    try
                    {
                        // Outside the weighing system this saves to the base Reports folder, not
                        // to ContactReports, even when the report was loaded from there.
                        if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                            report.Save(BOLibrary.MediaPath + "\\Reports\\" + reportName);
                        else
                            report.Save(AppDomain.CurrentDomain.BaseDirectory + "\\Reports\\" + reportName);
                    }
                    catch (Exception)
                    {
                        // A failed save ends the run with false before anything is rendered or
                        // sent.
                        return false;
                    }
                }
                else if (report.DataSources.Items[0].Dictionary.DataSources.Items[0].Name.ToLower() == "datasourcesp")
                {
                    (report.Dictionary.DataSources.Items[0] as StiSqlSource).SqlCommand = (report.Dictionary.DataSources.Items[0] as StiSqlSource).SqlCommand
                                                                    .Replace("@EndDate", "@EndDate='" + dateToFormatted.ToString(formatSQL + ":ss.fff") + "'")
                                                                    .Replace("@ProductID", "@ProductID=" + productID)
                                                                    .Replace("@StorageID", "@StorageID=" + storageID);
                }
                else
                {
                    (report.Dictionary.DataSources.Items[0] as StiSqlSource).SqlCommand = (report.Dictionary.DataSources.Items[0] as StiSqlSource).SqlCommand + CreateSQLCritera(report.ReportAlias, xClientID, projectClientID, dept);
                }
            }
            // Reports with two sources and an Images variable get a second data set. It is built
            // from DataSource1's rows with the latest signature and fingerprint images added per
            // supplier.
            if (report.DataSources.Items.Length == 2 && report.Dictionary.Variables.Contains("Images"))
            {
                (report.Dictionary.DataSources.Items[0] as StiSqlSource).SqlCommand = source.SqlCommand;
                // ds is filled from the new DataSource1 command set just above.
                ds = report.DataSources.Items[0].Dictionary.GetDataSet("DataSource1");

                GenericCollection ordersCol = new GenericCollection("Orders");
                // Only non-deleted orders of the current department with S2_DateTime strictly
                // inside the window are searched for images.
                ordersCol.Criteria = "RecordDeleted = 0 AND DepartmentID = " + BOLibrary.CurrentDepartment.ID.ToString() + " AND (S2_DateTime > '" + dateFromFormatted.ToString(iv) + "' AND S2_DateTime < '" + dateToFormatted.ToString(iv) + "')";
                ordersCol.ReadCollection();
                foreach (DataTable dt in ds.Tables)
                {
                    // The columns are added before the table is cloned, so ds2's schema includes
                    // them and ImportRow below keeps their values.
                    DataColumn col1 = new DataColumn("SignatureImage", typeof(Bitmap));
                    dt.Columns.Add(col1);

                    DataColumn col2 = new DataColumn("FingerprintImage", typeof(Bitmap));
                    dt.Columns.Add(col2);

                    DataColumn col3 = new DataColumn("LatestSignature", typeof(Bitmap));
                    dt.Columns.Add(col3);

                    DataColumn col4 = new DataColumn("LatestFingerprint", typeof(Bitmap));
                    dt.Columns.Add(col4);

                    // ds2 gets its schema only when it has no tables. On later runs the table left
                    // from an earlier call is reused, since the end of this method clears rows but
                    // not tables.
                    if (ds2.Tables.Count == 0)
                        ds2.Tables.Add(dt.Clone());

                    foreach (DataRow row in dt.Rows)
                    {
                        // Every order with the same supplier RefNo writes the images, so the last
                        // matching order in the collection wins. The SignatureImage and
                        // FingerprintImage columns are not filled here.
                        foreach (Order o in ordersCol)
                        {
                            if (o.Supplier.RefNo.ToString() == row["SupplierRefNo"].ToString())
                            {
                                // An empty path means the image is stored on the order itself;
                                // otherwise it is loaded from the file under the media path.
                                if (o.SignaturePath == String.Empty)
                                    row["LatestSignature"] = o.Signature;
                                else
                                    row["LatestSignature"] = ImageHelper.GetImageFromFile(BOLibrary.MediaPath + "\\" + o.SignaturePath);

                                if (o.FingerPrintPath == String.Empty)
                                    row["LatestFingerprint"] = o.Fingerprint;
                                else
                                    row["LatestFingerprint"] = ImageHelper.GetImageFromFile(BOLibrary.MediaPath + "\\" + o.FingerPrintPath);
                            }
                        }

                        ds2.Tables[0].ImportRow(row);
                    }
                    // The break limits this processing to the first table of ds.
                    break;
                }
                // ds2 is registered under the name DataSource2, which the report's second source
                // reads.
                ds2.DataSetName = "DataSource2";
                report.RegData(this.ds2);

            }

            // Reports with an INVENTORY variable first recompute the average cost and price of
            // every non-deleted product from its order lines and write them to the product.
            if (report.Dictionary.Variables.Contains("INVENTORY"))
            {
                GenericCollection products = new GenericCollection("Products");
                products.Criteria = "RecordDeleted = 0";
                products.ReadCollection();
                foreach (Product p in products)
                {

                    Inventory inv = new Inventory();
                    inv.RefNo = p.RefNo;
                    inv.Name = p.Name;

                    GenericCollection orderLines = new GenericCollection("OrderLines");
                    // With the date filter, both ends of the range are inclusive. Without it, the
                    // last 30 days up to now are used.
                    if (m_UseDateFilter)
                        orderLines.Criteria = "RecordDeleted = 0 AND ProductRefNo = " + p.RefNo.ToString() + " AND (S2_DateTime >= '" + dateFromFormatted.ToString(iv) + "' AND S2_DateTime <= '" + dateToFormatted.ToString(iv) + "')";
                    else
                        orderLines.Criteria = "RecordDeleted = 0 AND ProductRefNo = " + p.RefNo.ToString() + " AND (S2_DateTime >= '" + DateTime.Now.AddDays(-30).ToString(iv) + "' AND S2_DateTime <= '" + DateTime.Now.ToString(iv) + "')";
                    orderLines.ReadCollection();
                    decimal avgCostTot;
                    avgCostTot = 0;
                    decimal avgPriceTot;
                    avgPriceTot = 0;
                    decimal avgCost;
                    avgCost = 0;
                    decimal avgPrice;
                    avgPrice = 0;
                    // Products counted in Count units total the M3stk quantity; all other units
                    // total Net.
                    if (p.Unit.Name == "Count")
                    {
                        foreach (OrderLine line in orderLines)
                        {
                            // Lines are skipped when their order is deleted, or when its client or
                            // supplier is named INVENTORY ADJUSTMENT.
                            if (!line.Order.IsDeleted && line.Order.Client.Name != "INVENTORY ADJUSTMENT" && line.Order.Supplier.Name != "INVENTORY ADJUSTMENT")
                            {
                                // Orders with Direction true add their quantity to avgCostTot and
                                // their net price to avgPrice. The others add to avgPriceTot and
                                // avgCost, so each average is net price divided by quantity for
                                // one direction.
                                if (line.Order.Direction)
                                {
                                    avgCostTot += line.M3stk;
                                    avgPrice += line.TotalNetPrice();
                                }
                                else
                                {
                                    avgPriceTot += line.M3stk;
                                    avgCost += line.TotalNetPrice();
                                }
                            }
                        }
                    }
                    else
                    {
                        foreach (OrderLine line in orderLines)
                        {
                            if (!line.Order.IsDeleted && line.Order.Client.Name != "INVENTORY ADJUSTMENT" && line.Order.Supplier.Name != "INVENTORY ADJUSTMENT")
                            {
                                if (line.Order.Direction)
                                {
                                    avgCostTot += line.Net;
                                    avgPrice += line.TotalNetPrice();
                                }
                                else
                                {
                                    avgPriceTot += line.Net;
                                    avgCost += line.TotalNetPrice();
                                }
                            }
                        }
                    }

                    // For example, lines totalling 40 in quantity and 200 in net price give an
                    // AverageCost of 5. For Ton (US) this is multiplied by 2000, giving 10000. A
                    // zero quantity gives 0 instead of dividing.
                    if (avgCostTot != 0)
                        if (p.Unit.Name == "Ton (US)")
                            inv.AverageCost = (avgPrice / avgCostTot) * 2000;
                        else
                            inv.AverageCost = (avgPrice / avgCostTot);
                    else
                        inv.AverageCost = 0;
                    if (avgPriceTot != 0)
                        if (p.Unit.Name == "Ton (US)")
                            inv.AveragePrice = (avgCost / avgPriceTot) * 2000;
                        else
                            inv.AveragePrice = (avgCost / avgPriceTot);
                    else
                        inv.AveragePrice = 0;

                    // The averages are written back to the product record, not only to the report.
                    p.AveragePrice = inv.AveragePrice;
                    p.AverageCost = inv.AverageCost;
                    p.Write();

                    // The product table is read again and registered as DataSource2 on every pass
                    // of the loop, so the final registration follows the last product's write.
                    DataSet inventory = Engine.ExtecuteSQLReturnDataset("SELECT * FROM Products WHERE RecordDeleted = 0");
                    inventory.DataSetName = "DataSource2";
                    report.RegData(inventory);

                }
                // Without the date filter, the form's start-date control and the StartDate
                // variable move to 30 days ago to match the window used above. The variable uses
                // the default ToString rather than iv.
                if (!m_UseDateFilter)
                {
                    dateFrom.Value = DateTime.Now.AddDays(-30);
                    if (report.Dictionary.Variables.Contains("StartDate"))
                        report.Dictionary.Variables["StartDate"].Value = DateTime.Now.AddDays(-30).ToString();
                }
            }
            // A compile error is shown in a top-most error dialog, and rendering still goes ahead.
            try
            {
                report.Compile();
            }
            catch (Exception excp)
            {
                ErrorForm errorForm = new ErrorForm(excp, ErrorType.Stimulsoft, true);
                errorForm.TopMost = true;
                errorForm.ShowDialog();
            }
            report.Render(false);
            // The output folder is always under the application base directory, in every
            // application, and is created on first use.
            DirectoryInfo di = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + "\\Reports\\ScheduledReports");
            if (!di.Exists)
                di.Create();
            //CSV
            string strSaveFileName = reportName + "_" + DateTime.Now.ToString("MMddyyyy_hhmmss") + "_" + contactID.ToString() + ".csv";
            //PDF
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
                strSaveFileName = reportName + "_" + DateTime.Now.ToString("MMddyyyy_hhmmss") + "_" + contactID.ToString() + ".pdf";

            // The weighing system always exports PDF; other applications export PDF only when the
            // report name contains pdf in any case, and CSV otherwise.
            if (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem)
            {
                StiPdfExportSettings settings = new StiPdfExportSettings();
                report.ExportDocument(StiExportFormat.Pdf, di.FullName + "\\" + strSaveFileName, settings);
            }
            else
            {
                // The PDF case renames the file with a .pdf extension, replacing the .csv name set
                // above.
                if (reportName.ToLower().Contains("pdf"))
                {
                    StiPdfExportSettings settings = new StiPdfExportSettings();
                    strSaveFileName = reportName + "_" + DateTime.Now.ToString("MMddyyyy_hhmmss") + "_" + contactID.ToString() + ".pdf";
                    report.ExportDocument(StiExportFormat.Pdf, di.FullName + "\\" + strSaveFileName, settings);
                }
                else
                {
                    // CSV output is written as UTF-8.
                    StiCsvExportSettings settings = new StiCsvExportSettings();
                    settings.Encoding = Encoding.UTF8;
                    report.ExportDocument(StiExportFormat.Csv, di.FullName + "\\" + strSaveFileName, settings);

                }
            }
            #region Email settings
            // The sender address comes from the MailFrom setting for the current department, which
            // defaults to that department's own e-mail address.
            string from = DBAccess.GetAppSetting("MailFrom", BOLibrary.CurrentDepartment.Email, null, BOLibrary.CurrentDepartment, null).Value;
            string sender = string.Empty;

            // The label combines the schedule name and the Email resource, for example the Weekly
            // text followed by the Email text. Other schedule types leave it empty.
            switch (scheduleType)
            {
                case 0:
                    sender = Resources.Daily + " " + Resources.Email;
                    break;
                case 1:
                    sender = Resources.Weekly + " " + Resources.Email;
                    break;
                case 2:
                    sender = Resources.Monthly + " " + Resources.Email;
                    break;
            }
            #endregion

            // The exported file's full path is passed for sending, together with an empty final
            // argument.
            EDLibrary.SendScheduledReportEmail(email, from, di.FullName + "\\" + strSaveFileName, sender, string.Empty);
            this.Cursor = Cursors.Default;
            // Clearing the rows keeps the schema, so the next run imports into the same table
            // without this run's rows.
            if (ds2.Tables.Count != 0)
                ds2.Clear();
            // true is returned once the e-mail call returns, even if compiling or reading the
            // columns failed earlier.
            return true;
            #endregion
        }
        #endregion
	}
}
