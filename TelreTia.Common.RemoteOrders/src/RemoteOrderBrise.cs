/*
 * Links weighing orders to external orders held in the ExternalOrders table, and writes finished
 * weighings back to a Weighings table. CheckRemoteOrder splits a dotted order number and passes it
 * to ProcessInput. ProcessInput takes the first open matching external order, rebuilds the
 * fixed-width field queue, copies the order's values into it, marks the order processed, saves it
 * and raises the new-orders notification. EndWeighing runs on its own when a weighing ends,
 * inserting or updating one Weighings row per company, department and running number. Reading,
 * output and disposal are empty overrides.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using System.Timers;

namespace TelreTia.Common.RemoteOrders
{
    public class RemoteOrderBrise : RemoteOrder
    {
        private System.Timers.Timer m_Timer = new System.Timers.Timer(600000);

        public RemoteOrderBrise(Department department, bool importLocally)
            : base(department, importLocally)
        {
            ProcessPrimaryData = false;
            AllowExportNotExported = false;
            if (!importLocally)
            {
            }
        }

        public override void ReadRemoteOrders()
        {
        }

        public override bool CheckRemoteOrder(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            // An order number such as "12345.3" carries its line number after the dot. It becomes
            // order "12345" and line "3", replacing any line number passed in. Only the first two
            // parts are used, so "1.2.3" gives line "2".
            if (remoteOrderNumber.Contains("."))
            {
                string[] orders = remoteOrderNumber.Split('.');
                remoteOrderNumber = orders[0];
                remoteOrderLineNumber = orders[1];
            }
            // A match has side effects beyond the true result: ProcessInput also marks the
            // external order processed, saves it and raises the notification.
            return ProcessInput(remoteOrderNumber, remoteOrderNumber, remoteOrderLineNumber) != null;
        }

        protected override void BuildFields()
        {
            // Clearing first lets ProcessInput call this before every fill without fields from
            // earlier orders piling up. The widths add up to 192 characters. Only the line number
            // is padded with '0'; the other fields use the constructor's default pad character.
            Fields.Clear();
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.OrderNo, 9, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.LineNo, 9, PadDirection.PadLeft, '0'));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientRefNo, 9, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientName, 30, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.SupplierRefNo, 10, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.SupplierName, 30, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ProductRefNo, 20, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ProductName, 30, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.OrderedQuantity, 10, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.VehicleRegNo, 15, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.DeliveryDate, 20, PadDirection.PadLeft));
        }

        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value stays inside the quoted SQL literal it is
            // pasted into; for example a'b becomes a''b. Null stays null, and string concatenation
            // then turns it into an empty literal ''.
            return value == null ? null : value.Replace("'", "''");
        }

        protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            GenericCollection orders = new GenericCollection("ExternalOrders");
            // Rows must have Processed below 2, not be deleted, have status 'N' and info '1', and
            // have either no company or the current one. A null or empty line number drops the
            // OrderLineNo test, so any line of the order can match.
            orders.Criteria = "GroupOrderNo = '" + EscapeSql(remoteOrderGroupNumber) + "' AND " +
                              "Processed < 2 AND " +
                              "RecordDeleted = 0 AND " +
                              "OrderNo = '" + EscapeSql(remoteOrderNumber) + "'" +
                              (string.IsNullOrEmpty(remoteOrderLineNumber) == true ? string.Empty : " AND OrderLineNo = '" + EscapeSql(remoteOrderLineNumber) + "'") + " AND " +
                              "RecordStatus = 'N' AND " +
                              "RecordInfo = '1' AND " +
                              "(CompanyID IS NULL OR CompanyID = " + BOLibrary.CurrentCompany.ID.ToString() + ")";
            orders.ReadCollection();
            ExternalOrder order = null;
            // When several rows match, only the first one read is used. When none match, null is
            // returned and nothing is changed.
            if (orders.Count > 0) order = orders[0] as ExternalOrder;
            else
                return null;
            // Rebuilding resets the field queue, so the field lookups below fill fresh fields for
            // this order.
            BuildFields();
            this[RemoteOrderFields.OrderNo].FieldValue = order.OrderNo;
            this[RemoteOrderFields.LineNo].FieldValue = order.LineNo;
            this[RemoteOrderFields.ClientRefNo].FieldValue = order.ClientRefNo.ToString();
            this[RemoteOrderFields.ClientName].FieldValue = order.ClientName;
            this[RemoteOrderFields.SupplierRefNo].FieldValue = order.SupplierRefNo.ToString();
            this[RemoteOrderFields.SupplierName].FieldValue = order.SupplierName;
            this[RemoteOrderFields.ProductRefNo].FieldValue = order.ProductRefNo.ToString();
            this[RemoteOrderFields.ProductName].FieldValue = order.ProductName.ToString();
            this[RemoteOrderFields.OrderedQuantity].FieldValue = order.OrderedQuantity.ToString();
            this[RemoteOrderFields.VehicleRegNo].FieldValue = order.VehicleRegNo;
            this[RemoteOrderFields.DeliveryDate].FieldValue = order.DeliveryDate.ToString();

            // The flag is written before the notification is raised, so handlers run after the
            // change has been saved.
            order.Processed = ProcessStates.Processed;
            order.Write();
            OnNewRemoteOrders();
            return order;
        }

        protected override void ProcessOutput()
        {
        }

        public override void Dispose()
        {
        }

        public override bool EndWeighing(Order order)
        {
            // Looks up an existing Weighings row for this company, department and running number,
            // and creates a new object only when none is found. Repeated calls therefore update
            // the same row instead of adding another.
            PersistentCollection col = new PersistentCollection("Weighings");
            col.Criteria = "CompanyRefNo = " + order.Department.Company.RefNo.ToString() + " AND " +
                           "DepartmentRefNo = " + order.Department.RefNo.ToString() + " AND " +
                           "WeighingNo = " + order.DepRunningNo.ToString();
            col.ReadCollection();
            PersistentObject po = col.Count > 0 ? col[0] as PersistentObject : new PersistentObject("Weighings");

            po["CompanyRefNo"].Value = order.Department.Company.RefNo;
            po["DepartmentRefNo"].Value = order.Department.RefNo;
            po["WeighingNo"].Value = order.DepRunningNo;
            po["WeighingType"].Value = order.ProjectType.RefNo;
            po["OrderNo"].Value = order.ExternalOrder.OrderNo;
            po["OrderLineNo"].Value = order.ExternalOrder.LineNo;
            // Reference numbers of zero or below are stored as int.MinValue, not as the raw value;
            // the same applies to the supplier below.
            po["ClientRefNo"].Value = order.ClientRefNo > 0 ? order.ClientRefNo : int.MinValue;
            po["ClientName"].Value = order.ClientName;
            po["SupplierRefNo"].Value = order.SupplierRefNo > 0 ? order.SupplierRefNo : int.MinValue;
            po["SupplierName"].Value = order.SupplierName;
            // Product, tare, gross and quality values come from the first order line only, while
            // Net is the total over all lines.
            po["ProductRefNo"].Value = order.Lines[0].ProductRefNo;
            po["ProductName"].Value = order.Lines[0].ProductName;
            po["Tare"].Value = order.Lines[0].Tara;
            po["TareDate"].Value = order.Lines[0].TaraDateTime;
            po["Gross"].Value = order.Lines[0].Brut;
            po["GrossDate"].Value = order.Lines[0].BrutDateTime;
            po["Net"].Value = order.Lines.TotalNet();
            po["MoistureContent"].Value = order.Lines[0].HumidityPercent;
            po["Impurities"].Value = order.Lines[0].ImpuritiesPercent;
            // Custom text values may use a comma as the decimal separator, so it is replaced by a
            // dot before parsing; for example "0,75" becomes "0.75".
            po["Density"].Value = ROLibrary.DecimalValue(order.Custom1.Replace(",", "."));
            po["BS"].Value = ROLibrary.DecimalValue(order.Custom2.Replace(",", "."));
            po["BD"].Value = ROLibrary.DecimalValue(order.Custom3.Replace(",", "."));
            po["BI"].Value = ROLibrary.DecimalValue(order.Custom4.Replace(",", "."));
            po["AP"].Value = ROLibrary.DecimalValue(order.Custom5.Replace(",", "."));
            po["ShippingDocIn"].Value = order.Notes2;
            po["ShippingDocOut"].Value = order.ShippingNotesNo;
            po["LocationFrom"].Value = order.SupplierLocation.Name;
            po["LocationTo"].Value = order.CustomerLocation.Name;
            po["StorageName"].Value = order.Department.Name;
            po["Notes"].Value = order.Notes;
            po["VehicleRegNo"].Value = order.VehicleRegNo;
            try
            {
                // The reference pair is copied only for an external order that is not new and
                // whose two comment fields both read as positive numbers. Any exception in these
                // checks is swallowed, so the weighing is still written, just without the
                // references.
                if (!order.ExternalOrder.IsNew && ROLibrary.NumericValue(order.ExternalOrder.OrderComments) > 0 && ROLibrary.NumericValue(order.ExternalOrder.LineComments) > 0)
                {
                    po["OrderNoRef"].Value = order.ExternalOrder.OrderComments;
                    po["OrderLineNoRef"].Value = order.ExternalOrder.LineComments;
                }
            }
            catch { };
            return po.Write();
        }

        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
        }
    }
}
