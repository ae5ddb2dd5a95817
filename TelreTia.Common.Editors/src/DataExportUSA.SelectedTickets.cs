/*
 * Turns the rows selected in the export form's result grid into a comma-separated list of order
 * IDs that may be exported. The IDs in the selected rows are read from the column that fits the
 * current view mode. They go into an IN clause of a SQL query on Orders, together with department,
 * date-range, status, payment and not-yet-exported conditions built from the form's controls. The
 * query runs through a GenericCollection, and the IDs of the returned orders are joined again and
 * returned. The result therefore holds order IDs even when the grid listed customers, projects,
 * sellers or vehicles, and an empty string means nothing was selected or nothing matched.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using System.Web;
using System.IO.Compression;
using Newtonsoft.Json;

namespace TelreTia.Common.Editors
{
	public partial class DataExportUSA: Form
	{
        #region Private functions
        /// <summary>
        /// With no selected rows it returns "" without querying; otherwise the result comes from
        /// the database, so selected orders failing the filters are dropped.
        /// </summary>
        private string GetSelectedTicketIDs()
        {
            string ids = "";

            // Product and line-item views keep the order ID in colOrderID; every other view reads
            // colID, whose meaning follows the IN column chosen further down.
            foreach (DataGridViewRow row in this.dgResulstView.SelectedRows)
            {
                if (this.chkViewByProducts.Checked || this.chkViewByLineItems.Checked)
                    ids += row.Cells["colOrderID"].Value.ToString() + ",";
                else
                    ids += row.Cells["colID"].Value.ToString() + ",";
            }

            // Strips the trailing comma, e.g. selected rows 5 and 9 give "5,9," and then "5,9".
            if (ids.EndsWith(","))
                ids = ids.Remove(ids.Length - 1, 1);
            // Returning here keeps an empty IN list out of the query.
            if (ids == "")
                return ids;

            // With the time picker unchecked the range starts at 00:00:00 of the chosen day;
            // seconds are always zero.
            DateTime from = new DateTime(this.dateFrom.Value.Year, this.dateFrom.Value.Month, this.dateFrom.Value.Day, this.timeFrom.Checked ? this.timeFrom.Value.Hour : 0, this.timeFrom.Checked ? this.timeFrom.Value.Minute : 0, 0);
            // With the time picker unchecked the range ends at 23:59:00, so a record stamped
            // 23:59:30 on that day falls outside it.
            DateTime to = new DateTime(this.dateTo.Value.Year, this.dateTo.Value.Month, this.dateTo.Value.Day, this.timeTo.Checked ? this.timeTo.Value.Hour : 23, this.timeTo.Checked ? this.timeTo.Value.Minute : 59, 0);
            // By default only orders never exported are eligible; law exports look at
            // LawExportedID, other exports at ExportedID.
            string lawFormat = "Orders.LawExportedID IS NULL";
            string exportFormat = "Orders.ExportedID IS NULL";
            // The effective date of an order is DeliveryDate, else Finished_DateTime, else the
            // later of S1_DateTime and S2_DateTime (S1 when S2 is null). BETWEEN includes both
            // ends, and the invariant ISO format keeps the literal independent of the UI culture.
            string filter = "Orders.RecordDeleted = 0 AND Orders.DepartmentId = " + ((Department)this.cmbDepartment.SelectedItem).ID.ToString() + " AND (CASE WHEN NOT Orders.DeliveryDate IS NULL THEN Orders.DeliveryDate ELSE (CASE WHEN NOT Orders.Finished_DateTime IS NULL THEN Orders.Finished_DateTime ELSE (CASE WHEN Orders.S1_DateTime > Orders.S2_DateTime OR Orders.S2_DateTime IS NULL THEN Orders.S1_DateTime ELSE Orders.S2_DateTime END) END) END) between '" + from.ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "' AND '" + to.ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "' AND Status = 2";
            string paymentFilter = "";

            // The labels are compared as text; "None" or any unlisted label leaves paymentFilter
            // empty. Each non-empty value starts with "AND" so it can be appended after a space.
            switch (cbFilterBy.SelectedItem.ToString())
            {
                case "None":
                    break;
                case "Check":
                    paymentFilter = "AND Orders.PaymentCheck = 1";
                    break;
                case "Cash":
                    paymentFilter = "AND Orders.Payment = 1";
                    break;
                case "Card":
                    paymentFilter = "AND Orders.PaymentCard = 1";
                    break;
            }

            // For a non-law export with on-hold export set to "1", deleted orders that carry a
            // CreditFromId and no FinishedById are also admitted, as are orders with status 10.
            if (this.m_ExportOnHold == "1" && this.isLawExport == false)
                filter = "((Orders.RecordDeleted = 1 AND Orders.CreditFromId IS NOT NULL AND FinishedById IS NULL) OR Orders.RecordDeleted = 0) AND (Orders.DepartmentId = " + ((Department)this.cmbDepartment.SelectedItem).ID.ToString() + " AND (CASE WHEN NOT Orders.DeliveryDate IS NULL THEN Orders.DeliveryDate ELSE (CASE WHEN NOT Orders.Finished_DateTime IS NULL THEN Orders.Finished_DateTime ELSE (CASE WHEN Orders.S1_DateTime > Orders.S2_DateTime OR Orders.S2_DateTime IS NULL THEN Orders.S1_DateTime ELSE Orders.S2_DateTime END) END) END) between '" + from.ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "' AND '" + to.ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "' AND (Status = 2 OR Status = 10))";

            // Once a format is chosen, an already exported order becomes eligible again if its
            // earlier export had a different ExportType; single quotes are doubled to keep the SQL
            // literal intact.
            if (this.ddlFormat.SelectedItem != null)
            {
                string format = this.ddlFormat.SelectedItem.ToString().Replace("'", "''");
                lawFormat = " (Orders.LawExportedID IS NULL OR (SELECT ExportedData.ExportType From ExportedData WHERE Orders.LawExportedID = ExportedData.Id) <> '" + format + "')";
                exportFormat = " (Orders.ExportedID IS NULL OR (SELECT ExportedData.ExportType From ExportedData WHERE Orders.ExportedID = ExportedData.Id) <> '" + format + "')";
            }

            // Only the grouped views use this combined filter; the default view below builds its
            // own and appends the payment condition itself.
            filter = filter + " " + paymentFilter;

            GenericCollection orders;
            // The first checked view mode wins, and it sets the column matched against the IDs:
            // ClientID, ID, ProjectID, SupplierID or VehicleID.
            if (this.chkViewByCustomers.Checked)
            {
                orders = new GenericCollection("Orders");
                if(this.isLawExport == true)
                    orders.SelectCommandText = "SELECT * FROM Orders WHERE ClientID in (" + ids + ") AND " + filter + " AND " + lawFormat;
                else
                    orders.SelectCommandText = "SELECT * FROM Orders WHERE ClientID in (" + ids + ") AND " + filter + " AND " + exportFormat;

                // ReadCollection runs after SelectCommandText has been set, and this runs the
                // query.
                orders.ReadCollection();
            }
            else if (this.chkViewByLineItems.Checked)
            {
                // Line-item and product views both match on the order ID itself.
                orders = new GenericCollection("Orders");
                if (this.isLawExport == true)
                    orders.SelectCommandText = "SELECT * FROM Orders WHERE ID in (" + ids + ") AND " + filter + " AND " + lawFormat;
                else
                    orders.SelectCommandText = "SELECT * FROM Orders WHERE ID in (" + ids + ") AND " + filter + " AND " + exportFormat;
                orders.ReadCollection();
            }
            else if (this.chkViewByProducts.Checked)
            {
                orders = new GenericCollection("Orders");
                if(this.isLawExport == true)
                    orders.SelectCommandText = "SELECT * FROM Orders WHERE ID in (" + ids + ") AND " + filter + " AND " + lawFormat;
                else
                    orders.SelectCommandText = "SELECT * FROM Orders WHERE ID in (" + ids + ") AND " + filter + " AND " + exportFormat;
                orders.ReadCollection();
            }
            else if (this.chkViewByProjects.Checked)
            {
                // Project view matches the selected IDs against ProjectID.
                orders = new GenericCollection("Orders");
                if (this.isLawExport == true)
                    orders.SelectCommandText = "SELECT * FROM Orders WHERE ProjectID in (" + ids + ") AND " + filter + " AND " + lawFormat;
                else
                    orders.SelectCommandText = "SELECT * FROM Orders WHERE ProjectID in (" + ids + ") AND " + filter + " AND " + exportFormat;
                orders.ReadCollection();
            }
            else if (this.chkViewBySellers.Checked)
            {
                // Seller view matches the selected IDs against SupplierID.
                orders = new GenericCollection("Orders");
                if (this.isLawExport == true)
                    orders.SelectCommandText = "SELECT * FROM Orders WHERE SupplierID in (" + ids + ") AND " + filter + " AND " + lawFormat;
                else
                    orders.SelectCommandText = "SELECT * FROM Orders WHERE SupplierID in (" + ids + ") AND " + filter + " AND " + exportFormat;

                orders.ReadCollection();
            }
            else if (this.chkViewByVehicles.Checked)
            {
                // Vehicle view matches the selected IDs against VehicleID.
                orders = new GenericCollection("Orders");
                if (this.isLawExport == true)
                    orders.SelectCommandText = "SELECT * FROM Orders WHERE VehicleID in (" + ids + ") AND " + filter + " AND " + lawFormat;
                else
                    orders.SelectCommandText = "SELECT * FROM Orders WHERE VehicleID in (" + ids + ") AND " + filter + " AND " + exportFormat;

                orders.ReadCollection();
            }
            else
            {
                // The default view rebuilds filter from scratch, throwing away the on-hold version
                // made earlier; on-hold widening is reapplied by text replacement further down.
                orders = new GenericCollection("Orders");
                // For this one department name the effective date is DeliveryDate, else
                // S2_DateTime, and there is no RecordDeleted condition.
                if (BOLibrary.CurrentDepartment.Name == "Harbor Reclaim Yard")
                    filter = "Orders.DepartmentId = " + ((Department)this.cmbDepartment.SelectedItem).ID.ToString() + " AND (CASE WHEN NOT dbo.Orders.DeliveryDate IS NULL THEN dbo.Orders.DeliveryDate ELSE dbo.Orders.S2_DateTime END) between '" + from.ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "' AND '" + to.ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "' AND Status = 2";
                else if (BOLibrary.CurrentCompany.Name == "Ridgeway Scrap Co" || BOLibrary.CurrentCompany.Name == "Lakeside Iron Works")
                {
                    // For these two company names OnHoldDate takes priority when it is set and
                    // TempExportedID is null.
                    filter = "Orders.RecordDeleted = 0 AND Orders.DepartmentId = " + ((Department)this.cmbDepartment.SelectedItem).ID.ToString() + " AND (CASE WHEN NOT Orders.OnHoldDate IS NULL AND Orders.TempExportedID IS NULL THEN Orders.OnHoldDate ELSE (CASE WHEN NOT Orders.DeliveryDate IS NULL THEN Orders.DeliveryDate ELSE (CASE WHEN NOT Orders.Finished_DateTime IS NULL THEN Orders.Finished_DateTime ELSE (CASE WHEN Orders.S1_DateTime > Orders.S2_DateTime OR Orders.S2_DateTime IS NULL THEN Orders.S1_DateTime ELSE Orders.S2_DateTime END) END) END) END) between '" + from.ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "' AND '" + to.ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "' AND Status = 2";
                    // This on-hold variant still says Status = 2; the replacement below widens it
                    // to status 10. Its text contains "RecordDeleted = 0)" with a parenthesis, so
                    // the second replacement leaves it alone.
                    if (this.m_ExportOnHold == "1" && this.isLawExport == false)
                        filter = "((Orders.RecordDeleted = 1 AND Orders.CreditFromId IS NOT NULL AND FinishedById IS NULL) OR Orders.RecordDeleted = 0) AND Orders.DepartmentId = " + ((Department)this.cmbDepartment.SelectedItem).ID.ToString() + " AND (CASE WHEN NOT Orders.OnHoldDate IS NULL AND Orders.TempExportedID IS NULL THEN Orders.OnHoldDate ELSE (CASE WHEN NOT Orders.DeliveryDate IS NULL THEN Orders.DeliveryDate ELSE (CASE WHEN NOT Orders.Finished_DateTime IS NULL THEN Orders.Finished_DateTime ELSE (CASE WHEN Orders.S1_DateTime > Orders.S2_DateTime OR Orders.S2_DateTime IS NULL THEN Orders.S1_DateTime ELSE Orders.S2_DateTime END) END) END) END) between '" + from.ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "' AND '" + to.ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "' AND Status = 2";
                    
                }
                else if (this.m_RemoteOrderExport == "RemoteOrderTexasDPS" && BOLibrary.ExportVoidedTickets)
                    filter = "Orders.DFD = 0 AND Orders.DepartmentId = " + ((Department)this.cmbDepartment.SelectedItem).ID.ToString() + " AND (CASE WHEN NOT Orders.OnHoldDate IS NULL AND Orders.Status = 10 THEN Orders.OnHoldDate ELSE (CASE WHEN NOT Orders.DeliveryDate IS NULL THEN Orders.DeliveryDate ELSE (CASE WHEN NOT Orders.Finished_DateTime IS NULL THEN Orders.Finished_DateTime ELSE (CASE WHEN Orders.S1_DateTime > Orders.S2_DateTime OR Orders.S2_DateTime IS NULL THEN Orders.S1_DateTime ELSE Orders.S2_DateTime END) END) END) END) between '" + from.ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "' AND '" + to.ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "' AND Status = 2";
                else
                    filter = "Orders.RecordDeleted = 0 AND Orders.DepartmentId = " + ((Department)this.cmbDepartment.SelectedItem).ID.ToString() + " AND (CASE WHEN NOT Orders.OnHoldDate IS NULL AND Orders.Status = 10 THEN Orders.OnHoldDate ELSE (CASE WHEN NOT Orders.DeliveryDate IS NULL THEN Orders.DeliveryDate ELSE (CASE WHEN NOT Orders.Finished_DateTime IS NULL THEN Orders.Finished_DateTime ELSE (CASE WHEN Orders.S1_DateTime > Orders.S2_DateTime OR Orders.S2_DateTime IS NULL THEN Orders.S1_DateTime ELSE Orders.S2_DateTime END) END) END) END) between '" + from.ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "' AND '" + to.ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture) + "' AND Status = 2";

                // The remote-order branch just above swaps RecordDeleted for DFD = 0, and the last
                // branch uses OnHoldDate only for status 10 orders.
                filter = filter + " " + paymentFilter;

                if(this.isLawExport == true)
                    orders.SelectCommandText = "SELECT * FROM Orders WHERE ID in (" + ids + ") AND " + filter + " AND " + lawFormat;
                else
                    orders.SelectCommandText = "SELECT * FROM Orders WHERE ID in (" + ids + ") AND " + filter + " AND " + exportFormat;

                // Export On Hold feature
                // When On Hold, Order status is 10
                if (this.m_ExportOnHold == "1" && this.isLawExport == false)
                {
                    // This works by exact substring match, so any filter whose wording differs
                    // from "AND Status = 2" is not widened.
                    orders.SelectCommandText = orders.SelectCommandText.Replace("AND Status = 2", "AND (Status = 2 OR Status = 10)");
                    // Only filters containing exactly "Orders.RecordDeleted = 0 AND
                    // Orders.DepartmentId =" match, so the department-specific and DFD variants
                    // keep their original deletion rule.
                    orders.SelectCommandText = orders.SelectCommandText.Replace("Orders.RecordDeleted = 0 AND Orders.DepartmentId =", "((Orders.RecordDeleted = 1 AND Orders.CreditFromId IS NOT NULL AND FinishedById IS NULL) OR Orders.RecordDeleted = 0) AND DepartmentId =");
                }

                orders.ReadCollection();
            }


            // ids is reused to hold the result, so the grid's IDs are no longer needed past this
            // point.
            ids = string.Empty;
            if (orders.Count != 0)
            {
                foreach (Order o in orders)
                {
                    // Each returned order adds its own ID, e.g. customers 3 and 7 owning orders
                    // 41, 42 and 50 give "41,42,50".
                    ids += o.ID.ToString() + ",";
                }

                if (ids.EndsWith(","))
                    ids = ids.Remove(ids.Length - 1, 1);
            }
            else
                ids = string.Empty;

            // Returns order IDs in the order the collection lists them, or "" when the query
            // matched nothing.
            return ids;
        }
        #endregion

    }
}
