using System;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;

namespace TelreTia.Common.Editors
{
    public partial class DataExportUSA : System.Windows.Forms.Form
    {
        private void LoadGrid()
        {
            // The old binding is cleared before SetupColumns so the grid drops its previous
            // source, and the columns can be rebuilt for whichever grouping is checked.
            dgResulstView.DataSource = null;
            SetupColumns();
            GenericCollection coll;
         
            // The on-hold setting is read per selected department on every load. Only the exact
            // string "1" turns on on-hold export; any other value leaves it off.
            AppSetting appSetting = DBAccess.GetAppSetting("ExportOnHold", false, null, (Department)cmbDepartment.SelectedItem, null);
            m_ExportOnHold = appSetting.Value;

            // If no time is picked, the range starts at midnight. Seconds are always 0, so 5 Mar
            // with no time gives 5 Mar 00:00:00.
            DateTime StartDate = m_StartDate = new DateTime(dateFrom.Value.Year, dateFrom.Value.Month, dateFrom.Value.Day, (!timeFrom.Checked ? 0 : timeFrom.Value.Hour), (!timeFrom.Checked ? 0 : timeFrom.Value.Minute), 0);
            // If no time is picked, the range ends at 23:59:00, not 23:59:59. Seconds are always
            // 0, so 5 Mar gives 5 Mar 23:59:00, and the value is inclusive where BETWEEN is used.
            DateTime EndDate = m_EndDate = new DateTime(dateTo.Value.Year, dateTo.Value.Month, dateTo.Value.Day, (!timeTo.Checked ? 23 : timeTo.Value.Hour), (!timeTo.Checked ? 59 : timeTo.Value.Minute), 0);
            // These defaults apply when no format is selected, and they keep only tickets never
            // exported at all. Law export checks LawExportedID and app export checks ExportedID.
            string existingExportFilter = "Orders.LawExportedID IS NULL";
            string existingAppExportFilter = "Orders.ExportedID IS NULL";
            // A ticket's date is the first one present in this order: OnHoldDate (only when Status
            // is 10), DeliveryDate, Finished_DateTime, then the later of S1 and S2. The dates are
            // sent as ISO 8601 text, which the database reads the same way in any culture.
            string filter = "Orders.RecordDeleted = 0 AND Orders.DepartmentId = " + ((Department)cmbDepartment.SelectedItem).ID.ToString() + " AND (CASE WHEN NOT Orders.OnHoldDate IS NULL AND Orders.Status = 10 THEN Orders.OnHoldDate ELSE (CASE WHEN NOT Orders.DeliveryDate IS NULL THEN Orders.DeliveryDate ELSE (CASE WHEN NOT Orders.Finished_DateTime IS NULL THEN Orders.Finished_DateTime ELSE (CASE WHEN Orders.S1_DateTime > Orders.S2_DateTime OR Orders.S2_DateTime IS NULL THEN Orders.S1_DateTime ELSE Orders.S2_DateTime END) END) END) END) between '" + StartDate.ToString("s") + "' AND '" + EndDate.ToString("s") + "' AND Status = 2";
            string filterEx = "";
            string filterExLines = "";
            // The selected text must match a case label exactly. Any other text leaves both
            // filters empty, which means no payment filter.
            switch (cbFilterBy.SelectedItem.ToString())
            {
                case "None":
                    break;
                // A ticket counts as on account only when every payment flag is 0.
                case "No Payment - Account":
                    filterEx = "AND Orders.PaymentCheck = 0 AND Orders.PaymentCheck = 0 AND Orders.Payment = 0 AND Orders.PaymentCard = 0";
                    // Line-item and product queries run against OrderLines without a join to
                    // Orders. Each payment flag is therefore looked up through a subquery on the
                    // parent order.
                    filterExLines = "AND(SELECT Orders.PaymentCheck FROM Orders WHERE OrderLines.OrderID = Orders.ID) = 0 AND(SELECT Orders.PaymentCheck FROM Orders WHERE OrderLines.OrderID = Orders.ID) = 0 AND(SELECT Orders.Payment FROM Orders WHERE OrderLines.OrderID = Orders.ID) = 0 AND(SELECT Orders.PaymentCard FROM Orders WHERE OrderLines.OrderID = Orders.ID) = 0";
                    break;
                case "Check":
                    filterEx = "AND Orders.PaymentCheck = 1";
                    filterExLines = "AND(SELECT Orders.PaymentCheck FROM Orders WHERE OrderLines.OrderID = Orders.ID) = 1";
                    break;
                case "Cash":
                    filterEx = "AND Orders.Payment = 1";
                    filterExLines = "AND(SELECT Orders.Payment FROM Orders WHERE OrderLines.OrderID = Orders.ID) = 1";
                    break;
                case "Card":
                    filterEx = "AND Orders.PaymentCard = 1";
                    filterExLines = "AND(SELECT Orders.PaymentCard FROM Orders WHERE OrderLines.OrderID = Orders.ID) = 1";
                    break;
            }
            // When on-hold export is on for app export, this replaces the base filter completely.
            // It adds deleted credit records that are not yet finished and status-10 tickets, and
            // drops the OnHoldDate date branch. It must stay before the groupings that append
            // filterEx to filter.
            if (m_ExportOnHold == "1" && !isLawExport)
                filter = "((Orders.RecordDeleted = 1 AND Orders.CreditFromId IS NOT NULL AND FinishedById IS NULL) OR Orders.RecordDeleted = 0) AND (Orders.DepartmentId = " + ((Department)cmbDepartment.SelectedItem).ID.ToString() + " AND (CASE WHEN NOT Orders.DeliveryDate IS NULL THEN Orders.DeliveryDate ELSE (CASE WHEN NOT Orders.Finished_DateTime IS NULL THEN Orders.Finished_DateTime ELSE (CASE WHEN Orders.S1_DateTime > Orders.S2_DateTime OR Orders.S2_DateTime IS NULL THEN Orders.S1_DateTime ELSE Orders.S2_DateTime END) END) END) between '" + StartDate.ToString("s") + "' AND '" + EndDate.ToString("s") + "' AND (Status = 2 OR Status = 10))";

            // Select only not already selected
            if (ddlFormat.SelectedItem != null)
            {
                // The format name is embedded as a SQL literal, so single quotes are doubled. A
                // ticket stays listed if it was never exported, or was exported only under a
                // different format.
                existingExportFilter = " (Orders.LawExportedID IS NULL OR (SELECT ExportedData.ExportType From ExportedData WHERE Orders.LawExportedID = ExportedData.Id) <> '" + ddlFormat.SelectedItem.ToString().Replace("'", "''") + "')";
                existingAppExportFilter = " (Orders.ExportedID IS NULL OR (SELECT ExportedData.ExportType From ExportedData WHERE Orders.ExportedID = ExportedData.Id) <> '" + ddlFormat.SelectedItem.ToString().Replace("'", "''") + "')";
            }

            // Only one grouping is used, in this order of precedence. With none checked, the list
            // falls through to plain tickets.
            if (chkViewByCustomers.Checked)
            {
                coll = new GenericCollection("Clients");
                // filterEx starts with "AND", so it can only be appended after a complete
                // condition. From here on, filter already carries the payment filter and must not
                // have it appended again.
                filter = filter + " " + filterEx;

                // Law export and app export differ only in which exported-ID column is tested. Any
                // other change has to be made in both strings.
                if (isLawExport)
                    coll.SelectCommandText = "SELECT *, (SELECT COUNT(*) FROM Orders WHERE Clients.ID = Orders.ClientID AND " + filter + " AND " + existingExportFilter + ") as NumberOfTickets, (SELECT SUM(OrderLines.BaseAmount * ((1.0/100 * OrderLines.VATPercent) + 1)) FROM OrderLines INNER JOIN Orders ON OrderLines.OrderID = Orders.ID WHERE " + filter + " AND " + existingExportFilter + " AND Clients.ID = Orders.ClientID) as TicketAmount FROM Clients WHERE Clients.RecordDeleted = 0 AND (ID in (SELECT Orders.ClientID FROM Orders WHERE " + filter + " AND " + existingExportFilter + "))";
                else
                    coll.SelectCommandText = "SELECT *, (SELECT COUNT(*) FROM Orders WHERE Clients.ID = Orders.ClientID AND " + filter + " AND " + existingAppExportFilter + ") as NumberOfTickets, (SELECT SUM(OrderLines.BaseAmount * ((1.0/100 * OrderLines.VATPercent) + 1)) FROM OrderLines INNER JOIN Orders ON OrderLines.OrderID = Orders.ID WHERE " + filter + " AND " + existingAppExportFilter + " AND Clients.ID = Orders.ClientID) as TicketAmount FROM Clients WHERE Clients.RecordDeleted = 0 AND (ID in (SELECT Orders.ClientID FROM Orders WHERE " + filter + " AND " + existingAppExportFilter + "))";

                coll.OrderBy = "Clients.RefNo DESC";
                coll.ReadCollection();
                dgResulstView.DataSource = coll.TableValue;
            }
            else if (chkViewByLineItems.Checked)
            {
                coll = new GenericCollection("OrderLines");

                // Line items use S2_DateTime with strict bounds instead of the ticket date used
                // elsewhere. A line weighed exactly at the start or end time is excluded. This
                // branch reads ddlFormat.SelectedItem directly, so it needs a format to be
                // selected.
                if (isLawExport)
                    coll.SelectCommandText = "SELECT *, (SELECT TOP (1) Orders.DepRunningNo FROM dbo.Orders WHERE (OrderLines.OrderID = dbo.Orders.ID)) AS TicketNumber,  " +
                                                                                                                                                   "(SELECT TOP (1) Orders.SupplierName FROM dbo.Orders WHERE (OrderLines.OrderID = dbo.Orders.ID)) AS SellerName,  " +
                                                                                                                                                    "(SELECT TOP (1) Orders.ClientName FROM dbo.Orders WHERE (OrderLines.OrderID = dbo.Orders.ID)) AS ClientName,  " +
                                                                                                                                                     "(SELECT TOP (1) Orders.VehicleRegNo FROM dbo.Orders WHERE (OrderLines.OrderID = dbo.Orders.ID)) AS VehicleRegNo FROM OrderLines WHERE RecordDeleted = 0 AND (SELECT Orders.DepartmentId FROM Orders WHERE OrderLines.OrderID = Orders.ID) = " + ((Department)cmbDepartment.SelectedItem).ID.ToString() + " " + filterExLines + " AND (S2_DateTime > '" + StartDate.ToString("s") + "' AND S2_DateTime < '" + EndDate.ToString("s") + "') AND ((SELECT Orders.LawExportedID FROM Orders WHERE OrderLines.OrderID = Orders.ID) IS NULL OR (SELECT ExportedData.ExportType From ExportedData WHERE (SELECT Orders.LawExportedID FROM Orders WHERE OrderLines.OrderID = Orders.ID) = ExportedData.Id) <> '" + ddlFormat.SelectedItem.ToString().Replace("'", "''") + "')";
                else
                    coll.SelectCommandText = "SELECT *, (SELECT TOP (1) Orders.DepRunningNo FROM dbo.Orders WHERE (OrderLines.OrderID = dbo.Orders.ID)) AS TicketNumber,  " +
                                                                                                                                                    "(SELECT TOP (1) Orders.SupplierName FROM dbo.Orders WHERE (OrderLines.OrderID = dbo.Orders.ID)) AS SellerName,  " +
                                                                                                                                                     "(SELECT TOP (1) Orders.ClientName FROM dbo.Orders WHERE (OrderLines.OrderID = dbo.Orders.ID)) AS ClientName,  " +
                                                                                                                                                      "(SELECT TOP (1) Orders.VehicleRegNo FROM dbo.Orders WHERE (OrderLines.OrderID = dbo.Orders.ID)) AS VehicleRegNo FROM OrderLines WHERE RecordDeleted = 0 AND (SELECT Orders.DepartmentId FROM Orders WHERE OrderLines.OrderID = Orders.ID) = " + ((Department)cmbDepartment.SelectedItem).ID.ToString() + " " + filterExLines + " AND (S2_DateTime > '" + StartDate.ToString("s") + "' AND S2_DateTime < '" + EndDate.ToString("s") + "') AND ((SELECT Orders.ExportedID FROM Orders WHERE OrderLines.OrderID = Orders.ID) IS NULL OR (SELECT ExportedData.ExportType From ExportedData WHERE (SELECT Orders.ExportedID FROM Orders WHERE OrderLines.OrderID = Orders.ID) = ExportedData.Id) <> '" + ddlFormat.SelectedItem.ToString().Replace("'", "''") + "')";


                // Sorting by OrderID keeps the lines of one ticket together.
                coll.OrderBy = "OrderID DESC";
                coll.ReadCollection();
                dgResulstView.DataSource = coll.TableValue;
            }
            else if (chkViewByProducts.Checked)
            {
                coll = new GenericCollection("Products");
                // Products build their own filter on order lines. The payment filter and Status =
                // 2 sit inside the subquery that fetches the department. The date is the line's
                // S2_DateTime with strict bounds.
                filter = "OrderLines.RecordDeleted = 0  AND (SELECT Orders.DepartmentId FROM Orders WHERE OrderLines.OrderID = Orders.ID " + filterEx + "AND Orders.Status = 2) = " + ((Department)cmbDepartment.SelectedItem).ID.ToString() + " AND (OrderLines.S2_DateTime > '" + StartDate.ToString("s") + "' AND OrderLines.S2_DateTime < '" + EndDate.ToString("s") + "')";
                // As with line items, this reads ddlFormat.SelectedItem directly, so a format must
                // be selected.
                if (isLawExport)
                    coll.SelectCommandText = "SELECT *, (SELECT COUNT(*) FROM OrderLines WHERE Products.ID = OrderLines.ProductID AND " + filter + " AND ((SELECT Orders.LawExportedID FROM Orders WHERE OrderLines.OrderID = Orders.ID) IS NULL OR (SELECT ExportedData.ExportType From ExportedData WHERE (SELECT Orders.LawExportedID FROM Orders WHERE OrderLines.OrderID = Orders.ID ) = ExportedData.Id) <> '" + ddlFormat.SelectedItem.ToString().Replace("'", "''") + "')) as NumberOfTickets, (SELECT SUM(OrderLines.BaseAmount * ((1.0/100 * OrderLines.VATPercent) + 1)) FROM OrderLines WHERE " + filter + " AND ((SELECT Orders.LawExportedID FROM Orders WHERE OrderLines.OrderID = Orders.ID) IS NULL " +
                                                 " OR (SELECT ExportedData.ExportType From ExportedData WHERE (SELECT Orders.LawExportedID FROM Orders WHERE OrderLines.OrderID = Orders.ID)= ExportedData.Id) <> '" + ddlFormat.SelectedItem.ToString().Replace("'", "''") + "') AND Products.ID = OrderLines.ProductID) as TicketAmount FROM Products WHERE Products.RecordDeleted = 0 AND (ID in (SELECT OrderLines.ProductID FROM OrderLines WHERE " + filter + " AND ((SELECT Orders.LawExportedID FROM Orders WHERE OrderLines.OrderID = Orders.ID) IS NULL OR (SELECT ExportedData.ExportType From ExportedData WHERE (SELECT Orders.LawExportedID FROM Orders WHERE OrderLines.OrderID = Orders.ID) = ExportedData.Id) <> '" + ddlFormat.SelectedItem.ToString().Replace("'", "''") + "')))";
                else
                    coll.SelectCommandText = "SELECT *, (SELECT COUNT(*) FROM OrderLines WHERE Products.ID = OrderLines.ProductID AND " + filter + " AND ((SELECT Orders.ExportedID FROM Orders WHERE OrderLines.OrderID = Orders.ID) IS NULL OR (SELECT ExportedData.ExportType From ExportedData WHERE (SELECT Orders.ExportedID FROM Orders WHERE OrderLines.OrderID = Orders.ID ) = ExportedData.Id) <> '" + ddlFormat.SelectedItem.ToString().Replace("'", "''") + "')) as NumberOfTickets, (SELECT SUM(OrderLines.BaseAmount * ((1.0/100 * OrderLines.VATPercent) + 1)) FROM OrderLines WHERE " + filter + " AND ((SELECT Orders.ExportedID FROM Orders WHERE OrderLines.OrderID = Orders.ID) IS NULL " +
                                                 " OR (SELECT ExportedData.ExportType From ExportedData WHERE (SELECT Orders.ExportedID FROM Orders WHERE OrderLines.OrderID = Orders.ID) = ExportedData.Id) <> '" + ddlFormat.SelectedItem.ToString().Replace("'", "''") + "') AND Products.ID = OrderLines.ProductID) as TicketAmount FROM Products WHERE Products.RecordDeleted = 0 AND (ID in (SELECT OrderLines.ProductID FROM OrderLines WHERE " + filter + " AND ((SELECT Orders.ExportedID FROM Orders WHERE OrderLines.OrderID = Orders.ID) IS NULL OR (SELECT ExportedData.ExportType From ExportedData WHERE (SELECT Orders.ExportedID FROM Orders WHERE OrderLines.OrderID = Orders.ID) = ExportedData.Id) <> '" + ddlFormat.SelectedItem.ToString().Replace("'", "''") + "')))";


                coll.OrderBy = "Products.RefNo DESC";
                coll.ReadCollection();
                dgResulstView.DataSource = coll.TableValue;
            }
            else if (chkViewByProjects.Checked)
            {
                coll = new GenericCollection("Projects");

                // In law export, existingExportFilter is applied only to the amount subquery. The
                // count and the project list use filter and filterEx alone.
                if (isLawExport)
                    coll.SelectCommandText = "SELECT *, (SELECT TOP 1 ClientName FROM Orders WHERE Projects.ID = Orders.ProjectID AND " + filter + " " + filterEx + ") as ClientName, (SELECT COUNT(*) FROM Orders WHERE Projects.ID = Orders.ProjectID AND " + filter + " " + filterEx + ") as NumberOfTickets, (SELECT SUM(OrderLines.BaseAmount * ((1.0/100 * OrderLines.VATPercent) + 1)) FROM OrderLines INNER JOIN Orders ON OrderLines.OrderID = Orders.ID WHERE " + filter + " " + filterEx + " AND " + existingExportFilter + " AND Projects.ID = Orders.ProjectID) as TicketAmount FROM Projects WHERE Projects.RecordDeleted = 0 AND (ID in (SELECT Orders.ProjectID FROM Orders WHERE " + filter + " " + filterEx + "))";
                else
                    coll.SelectCommandText = "SELECT *, (SELECT TOP 1 ClientName FROM Orders WHERE Projects.ID = Orders.ProjectID) as ClientName, (SELECT COUNT(*) FROM Orders WHERE Projects.ID = Orders.ProjectID AND " + filter + " " + filterEx + " AND " + existingAppExportFilter + ") as NumberOfTickets, (SELECT SUM(OrderLines.BaseAmount * ((1.0/100 * OrderLines.VATPercent) + 1)) FROM OrderLines INNER JOIN Orders ON OrderLines.OrderID = Orders.ID WHERE " + filter + " " + filterEx + " AND " + existingAppExportFilter + " AND Projects.ID = Orders.ProjectID) as TicketAmount FROM Projects WHERE Projects.RecordDeleted = 0 AND (ID in (SELECT Orders.ProjectID FROM Orders WHERE " + filter + " " + filterEx + " AND " + existingAppExportFilter + "))";

                coll.OrderBy = "Projects.RefNo DESC";
                coll.ReadCollection();
                dgResulstView.DataSource = coll.TableValue;
            }
            else if (chkViewBySellers.Checked)
            {
                // Sellers are stored in Clients and matched through Orders.SupplierID rather than
                // ClientID.
                coll = new GenericCollection("Clients");
                // This appends the payment filter the same way as the customer grouping, with the
                // same rule against appending it twice.
                filter = filter + " " + filterEx;
                if (isLawExport)
                    coll.SelectCommandText = "SELECT *, (SELECT COUNT(*) FROM Orders WHERE Clients.ID = Orders.SupplierID AND " + filter + " AND " + existingExportFilter + ") as NumberOfTickets, (SELECT SUM(OrderLines.BaseAmount * ((1.0/100 * OrderLines.VATPercent) + 1)) FROM OrderLines INNER JOIN Orders ON OrderLines.OrderID = Orders.ID WHERE " + filter + " AND " + existingExportFilter + " AND Clients.ID = Orders.SupplierID) as TicketAmount FROM Clients WHERE Clients.RecordDeleted = 0 AND (ID in (SELECT Orders.SupplierID FROM Orders WHERE " + filter + " AND " + existingExportFilter + "))";
                else
                    coll.SelectCommandText = "SELECT *, (SELECT COUNT(*) FROM Orders WHERE Clients.ID = Orders.SupplierID AND " + filter + " AND " + existingAppExportFilter + ") as NumberOfTickets, (SELECT SUM(OrderLines.BaseAmount * ((1.0/100 * OrderLines.VATPercent) + 1)) FROM OrderLines INNER JOIN Orders ON OrderLines.OrderID = Orders.ID WHERE " + filter + " AND " + existingAppExportFilter + " AND Clients.ID = Orders.SupplierID) as TicketAmount FROM Clients WHERE Clients.RecordDeleted = 0 AND (ID in (SELECT Orders.SupplierID FROM Orders WHERE " + filter + " AND " + existingAppExportFilter + "))";

                coll.OrderBy = "Clients.RefNo DESC";
                coll.ReadCollection();
                dgResulstView.DataSource = coll.TableValue;
            }
            else if (chkViewByVehicles.Checked)
            {
                coll = new GenericCollection("Vehicles");
                if (isLawExport)
                    coll.SelectCommandText = "SELECT *, (SELECT COUNT(*) FROM Orders WHERE Vehicles.ID = Orders.VehicleID AND " + filter + " " + filterEx + " AND " + existingExportFilter + ") as NumberOfTickets, (SELECT SUM(OrderLines.BaseAmount * ((1.0/100 * OrderLines.VATPercent) + 1)) FROM OrderLines INNER JOIN Orders ON OrderLines.OrderID = Orders.ID WHERE " + filter + " " + filterEx + " AND " + existingExportFilter + " AND Vehicles.ID = Orders.VehicleID) as TicketAmount FROM Vehicles WHERE Vehicles.RecordDeleted = 0 AND (ID in (SELECT Orders.VehicleID FROM Orders WHERE " + filter + " " + filterEx + " AND " + existingExportFilter + "))";
                else
                    coll.SelectCommandText = "SELECT *, (SELECT COUNT(*) FROM Orders WHERE Vehicles.ID = Orders.VehicleID AND " + filter + " " + filterEx + " AND " + existingAppExportFilter + ") as NumberOfTickets, (SELECT SUM(OrderLines.BaseAmount * ((1.0/100 * OrderLines.VATPercent) + 1)) FROM OrderLines INNER JOIN Orders ON OrderLines.OrderID = Orders.ID WHERE " + filter + " " + filterEx + " AND " + existingAppExportFilter + " AND Vehicles.ID = Orders.VehicleID) as TicketAmount FROM Vehicles WHERE Vehicles.RecordDeleted = 0 AND (ID in (SELECT Orders.VehicleID FROM Orders WHERE " + filter + " " + filterEx + " AND " + existingAppExportFilter + "))";

                coll.OrderBy = "Clients.RefNo DESC";
                coll.ReadCollection();
                dgResulstView.DataSource = coll.TableValue;
            }
            else
            {
                coll = new GenericCollection("Orders");
                // The voided-ticket law export tests DFD = 0 instead of RecordDeleted. It
                // therefore needs m_RemoteOrderExport to equal that exact name and
                // BOLibrary.ExportVoidedTickets to be set.
                if (isLawExport && BOLibrary.ExportVoidedTickets && m_RemoteOrderExport == "RemoteOrderTexasDPS")
                    coll.SelectCommandText = "SELECT *, (SELECT TOP (1) OrderLines.ProductName FROM dbo.OrderLines WHERE (OrderLines.OrderID = dbo.Orders.ID)) AS ProductName, (SELECT SUM(OrderLines.BaseAmount * ((1.0/100 * OrderLines.VATPercent) + 1)) FROM OrderLines WHERE OrderLines.OrderID = Orders.ID) as TicketAmount FROM Orders WHERE DFD = 0 AND DepartmentId = " + ((Department)cmbDepartment.SelectedItem).ID.ToString() + " AND (CASE WHEN NOT Orders.DeliveryDate IS NULL THEN Orders.DeliveryDate ELSE (CASE WHEN NOT Orders.Finished_DateTime IS NULL THEN Orders.Finished_DateTime ELSE (CASE WHEN Orders.S1_DateTime > Orders.S2_DateTime OR Orders.S2_DateTime IS NULL THEN Orders.S1_DateTime ELSE Orders.S2_DateTime END) END) END) between '" + StartDate.ToString("s") + "' AND '" + EndDate.ToString("s") + "' AND Status = 2 AND " + existingExportFilter;
                else if (isLawExport)
                    coll.SelectCommandText = "SELECT *, (SELECT TOP (1) OrderLines.ProductName FROM dbo.OrderLines WHERE (OrderLines.OrderID = dbo.Orders.ID)) AS ProductName, (SELECT SUM(OrderLines.BaseAmount * ((1.0/100 * OrderLines.VATPercent) + 1)) FROM OrderLines WHERE OrderLines.OrderID = Orders.ID) as TicketAmount FROM Orders WHERE RecordDeleted = 0 AND DepartmentId = " + ((Department)cmbDepartment.SelectedItem).ID.ToString() + " AND (CASE WHEN NOT Orders.DeliveryDate IS NULL THEN Orders.DeliveryDate ELSE (CASE WHEN NOT Orders.Finished_DateTime IS NULL THEN Orders.Finished_DateTime ELSE (CASE WHEN Orders.S1_DateTime > Orders.S2_DateTime OR Orders.S2_DateTime IS NULL THEN Orders.S1_DateTime ELSE Orders.S2_DateTime END) END) END) between '" + StartDate.ToString("s") + "' AND '" + EndDate.ToString("s") + "' AND Status = 2 AND " + existingExportFilter;
                else
                {
                    // This checks the current department's name, not the department chosen in the
                    // combo box. Its date is only DeliveryDate or else S2_DateTime, and it has no
                    // RecordDeleted condition, so the replacement on line 179 finds nothing to
                    // change.
                    if (BOLibrary.CurrentDepartment.Name == "Hilltop Yard")
                        coll.SelectCommandText = "SELECT *, (SELECT TOP (1) OrderLines.ProductName FROM dbo.OrderLines WHERE (OrderLines.OrderID = dbo.Orders.ID)) AS ProductName, (SELECT SUM(OrderLines.BaseAmount * ((1.0/100 * OrderLines.VATPercent) + 1)) FROM OrderLines WHERE OrderLines.OrderID = Orders.ID) as TicketAmount FROM Orders WHERE DepartmentId = " + ((Department)cmbDepartment.SelectedItem).ID.ToString() + " AND (CASE WHEN NOT dbo.Orders.DeliveryDate IS NULL THEN dbo.Orders.DeliveryDate ELSE dbo.Orders.S2_DateTime END) between '" + StartDate.ToString("s") + "' AND '" + EndDate.ToString("s") + "' AND Status = 2 AND " + existingAppExportFilter;
                    else
                    {
                        // For these two companies, OnHoldDate is used as the ticket date only
                        // while TempExportedID is null, rather than by status.
                        if (BOLibrary.CurrentCompany.Name == "Riverbend Recycling Co" || BOLibrary.CurrentCompany.Name == "Lakeside Scrap Partners")
                        {
                            coll.SelectCommandText = "SELECT *, (SELECT TOP (1) OrderLines.ProductName FROM dbo.OrderLines WHERE (OrderLines.OrderID = dbo.Orders.ID)) AS ProductName, (SELECT SUM(OrderLines.BaseAmount * ((1.0/100 * OrderLines.VATPercent) + 1)) FROM OrderLines WHERE OrderLines.OrderID = Orders.ID) as TicketAmount FROM Orders WHERE RecordDeleted = 0 AND DepartmentId = " + ((Department)cmbDepartment.SelectedItem).ID.ToString() + " AND (CASE WHEN NOT Orders.OnHoldDate IS NULL AND Orders.TempExportedID IS NULL THEN Orders.OnHoldDate ELSE (CASE WHEN NOT Orders.DeliveryDate IS NULL THEN Orders.DeliveryDate ELSE (CASE WHEN NOT Orders.Finished_DateTime IS NULL THEN Orders.Finished_DateTime ELSE (CASE WHEN Orders.S1_DateTime > Orders.S2_DateTime OR Orders.S2_DateTime IS NULL THEN Orders.S1_DateTime ELSE Orders.S2_DateTime END) END) END) END) between '" + StartDate.ToString("s") + "' AND '" + EndDate.ToString("s") + "' AND Status = 2 AND " + existingAppExportFilter;
                            // With on-hold export on, the query is rebuilt with deleted credit
                            // records included. The replacement on line 179 then finds no match,
                            // and only the Status replacement on line 178 takes effect.
                            if (m_ExportOnHold == "1" && !isLawExport)
                            {
                                coll.SelectCommandText = "SELECT *, (SELECT TOP (1) OrderLines.ProductName FROM dbo.OrderLines WHERE (OrderLines.OrderID = dbo.Orders.ID)) AS ProductName, (SELECT SUM(OrderLines.BaseAmount * ((1.0/100 * OrderLines.VATPercent) + 1)) FROM OrderLines WHERE OrderLines.OrderID = Orders.ID) as TicketAmount FROM Orders WHERE (RecordDeleted = 0 OR (Orders.RecordDeleted = 1 AND Orders.CreditFromId IS NOT NULL AND FinishedById IS NULL)) AND DepartmentId = " + ((Department)cmbDepartment.SelectedItem).ID.ToString() + " AND (CASE WHEN NOT Orders.OnHoldDate IS NULL AND Orders.TempExportedID IS NULL THEN Orders.OnHoldDate ELSE (CASE WHEN NOT Orders.DeliveryDate IS NULL THEN Orders.DeliveryDate ELSE (CASE WHEN NOT Orders.Finished_DateTime IS NULL THEN Orders.Finished_DateTime ELSE (CASE WHEN Orders.S1_DateTime > Orders.S2_DateTime OR Orders.S2_DateTime IS NULL THEN Orders.S1_DateTime ELSE Orders.S2_DateTime END) END) END) END) between '" + StartDate.ToString("s") + "' AND '" + EndDate.ToString("s") + "' AND Status = 2 AND " + existingAppExportFilter;
                            }
                        }
                        else
                            coll.SelectCommandText = "SELECT *, (SELECT TOP (1) OrderLines.ProductName FROM dbo.OrderLines WHERE (OrderLines.OrderID = dbo.Orders.ID)) AS ProductName, (SELECT SUM(OrderLines.BaseAmount * ((1.0/100 * OrderLines.VATPercent) + 1)) FROM OrderLines WHERE OrderLines.OrderID = Orders.ID) as TicketAmount FROM Orders WHERE RecordDeleted = 0 AND DepartmentId = " + ((Department)cmbDepartment.SelectedItem).ID.ToString() + " AND (CASE WHEN NOT Orders.OnHoldDate IS NULL AND Orders.Status = 10 THEN Orders.OnHoldDate ELSE (CASE WHEN NOT Orders.DeliveryDate IS NULL THEN Orders.DeliveryDate ELSE (CASE WHEN NOT Orders.Finished_DateTime IS NULL THEN Orders.Finished_DateTime ELSE (CASE WHEN Orders.S1_DateTime > Orders.S2_DateTime OR Orders.S2_DateTime IS NULL THEN Orders.S1_DateTime ELSE Orders.S2_DateTime END) END) END) END) between '" + StartDate.ToString("s") + "' AND '" + EndDate.ToString("s") + "' AND Status = 2 AND " + existingAppExportFilter;

                    }
                }

                // These replacements match exact fragments of the query text. Any change in
                // spacing or wording of "AND Status = 2" or the WHERE start makes them skip
                // silently.
                if (m_ExportOnHold == "1" && !isLawExport)
                {
                    // Status 10 tickets are added only for app export with on-hold enabled. Law
                    // export always keeps Status = 2.
                    coll.SelectCommandText = coll.SelectCommandText.Replace("AND Status = 2", "AND (Status = 2 OR Status = 10)");
                    coll.SelectCommandText = coll.SelectCommandText.Replace("WHERE RecordDeleted = 0 AND DepartmentId =", "WHERE ((Orders.RecordDeleted = 1 AND Orders.CreditFromId IS NOT NULL AND FinishedById IS NULL) OR Orders.RecordDeleted = 0) AND DepartmentId =");
                }

                // The payment filter has to be appended before ORDER BY is added below. Otherwise
                // it would follow the ORDER BY clause.
                coll.SelectCommandText = coll.SelectCommandText + " " + filterEx;
                // The amount order is written into the query text because TicketAmount is a
                // computed alias. When sorting by ticket number, the collection's OrderBy is used
                // instead.
                if (chkViewByAmount.Checked)
                    coll.SelectCommandText += " ORDER BY TicketAmount DESC";
                else
                    coll.OrderBy = "DepRunningNo DESC";

                coll.ReadCollection();
                dgResulstView.DataSource = coll.TableValue;
            }

            // With a grouping checked, this counts group rows such as customers or products, not
            // tickets.
            lblCount.Text = "Items: " + dgResulstView.RowCount.ToString();
        }

    }

}
