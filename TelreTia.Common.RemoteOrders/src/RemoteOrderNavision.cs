/*
 * Finds pending external orders in the ExternalOrders table and loads the first match into the
 * fixed-width field queue. It then marks that row as read from the view and raises the new-orders
 * event. CheckRemoteOrder splits an order number of the form order.line and passes the parts to
 * ProcessInput. When a weighing ends, its data is copied into a Weighings record. The record with
 * the same company, department and weighing number is updated if one exists; otherwise a new one
 * is created.
 */
using System;
using System.Timers;

using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.RemoteOrders
{
	public class RemoteOrderNavision : RemoteOrder
	{
        // ==========================================================================================================================
		#region Declarations

        private System.Timers.Timer m_Timer = new System.Timers.Timer(10 * 60000);

        #endregion

        // ==========================================================================================================================
		#region Constructors
        
        public RemoteOrderNavision(Department department, bool importLocally)
            : base(department, importLocally)
		{
            // Both base options are turned off for this order source.
            ProcessPrimaryData = false;
            AllowExportNotExported = false;

            if (!importLocally)
            {
            }
        }

        #endregion

        // ==========================================================================================================================
		#region Methods
        
        public override void ReadRemoteOrders()
        {
        }

        /// <summary>
        /// Reports whether a pending external order matches. As a side effect, a match is also
        /// loaded and marked as read by ProcessInput.
        /// </summary>
        public override bool CheckRemoteOrder(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            // A dotted number carries the line number too: "12345.2" gives order "12345" and line
            // "2". With "1.2.3", only "1" and "2" are used, and the line-number argument is
            // replaced.
            if (remoteOrderNumber.Contains("."))
            {
                string[] arrIndexes = remoteOrderNumber.Split('.');
                remoteOrderNumber = arrIndexes[0];
                remoteOrderLineNumber = arrIndexes[1];
            }
            return (ProcessInput(remoteOrderNumber, remoteOrderNumber, remoteOrderLineNumber) != null);
        }
        
        /// <summary>
        /// The queue is cleared first, so calling this again does not add a second set of fields.
        /// Entries are enqueued in file order, each with its width and padding; the line number is
        /// left-padded with '0'.
        /// </summary>
        protected override void BuildFields()
        {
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

        /// <summary>
        /// The criteria keep rows in the given group and order with Processed below 2 that are not
        /// deleted and have status 'N' and info '1'. The company must be the current one or unset.
        /// The line number is filtered only when it is given.
        /// </summary>
        protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            GenericCollection genOrders = new GenericCollection("ExternalOrders");
            genOrders.Criteria = "GroupOrderNo = '" + EscapeSql(remoteOrderGroupNumber) + "' AND Processed < 2 AND RecordDeleted = 0 AND OrderNo = '" + EscapeSql(remoteOrderNumber) + "'" +
                (string.IsNullOrEmpty(remoteOrderLineNumber) ? string.Empty : " AND OrderLineNo = '" + EscapeSql(remoteOrderLineNumber) + "'") + " AND RecordStatus = 'N' " +
                "AND RecordInfo = '1' AND (CompanyID IS NULL OR CompanyID = " + BOLibrary.CurrentCompany.ID.ToString() + ")";
            genOrders.ReadCollection();

            ExternalOrder extOrder = null;

            // When several rows match, only the first one read is used.
            if (genOrders.Count > 0)
                extOrder = genOrders[0] as ExternalOrder;
            else
                return null;

            // The fields are rebuilt before filling, so values from a previous order are not left
            // in the queue.
            BuildFields();
            this[RemoteOrderFields.OrderNo].FieldValue = extOrder.OrderNo;
            this[RemoteOrderFields.LineNo].FieldValue = extOrder.LineNo;
            this[RemoteOrderFields.ClientRefNo].FieldValue = extOrder.ClientRefNo.ToString();
            this[RemoteOrderFields.ClientName].FieldValue = extOrder.ClientName;
            this[RemoteOrderFields.SupplierRefNo].FieldValue = extOrder.SupplierRefNo.ToString();
            this[RemoteOrderFields.SupplierName].FieldValue = extOrder.SupplierName;
            this[RemoteOrderFields.ProductRefNo].FieldValue = extOrder.ProductRefNo.ToString();
            this[RemoteOrderFields.ProductName].FieldValue = extOrder.ProductName.ToString();
            this[RemoteOrderFields.OrderedQuantity].FieldValue = extOrder.OrderedQuantity.ToString();
            this[RemoteOrderFields.VehicleRegNo].FieldValue = extOrder.VehicleRegNo;
            this[RemoteOrderFields.DeliveryDate].FieldValue = extOrder.DeliveryDate.ToString();

            // Writing the new processed state back excludes this row from later lookups only if
            // ReadFromView is at least 2 in the criteria above.
            extOrder.Processed = ProcessStates.ReadFromView;
            extOrder.Write();

            // The event is raised only after the row has been saved, once per found order.
            OnNewRemoteOrders();

            return extOrder;
        }

        /// <summary>
        /// Doubles each single quote so a value such as O'Neil becomes O''Neil inside the quoted
        /// SQL literal. A null input returns null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        protected override void ProcessOutput()
        {
        }

        #endregion

        // ==========================================================================================================================
        #region Dispose

        public override void Dispose()
        {
        }

        #endregion
        
        // ==========================================================================================================================
        #region Eventhandling

        public override bool EndWeighing(Order order)
        {
            // The record key is the company ref, department ref and the department's running
            // weighing number. Ending the same weighing again overwrites the existing row instead
            // of adding one.
            PersistentCollection penWeighings = new PersistentCollection("Weighings");
            penWeighings.Criteria = "CompanyRefNo = " + order.Department.Company.RefNo.ToString() + " AND DepartmentRefNo = " + order.Department.RefNo.ToString() +
                " AND WeighingNo = " + order.DepRunningNo.ToString();
            penWeighings.ReadCollection();

            // With no existing row, a new Weighings object is created and filled the same way.
            PersistentObject penWeighing = penWeighings.Count > 0 ? penWeighings[0] as PersistentObject : new PersistentObject("Weighings");
            penWeighing["CompanyRefNo"].Value = order.Department.Company.RefNo;
            penWeighing["DepartmentRefNo"].Value = order.Department.RefNo;
            penWeighing["WeighingNo"].Value = order.DepRunningNo;
            penWeighing["WeighingType"].Value = order.ProjectType.RefNo;
            penWeighing["OrderNo"].Value = order.ExternalOrder.OrderNo;
            penWeighing["OrderLineNo"].Value = order.ExternalOrder.LineNo;
            // A zero or negative client ref is stored as int.MinValue instead of the number; the
            // supplier ref below is handled the same way.
            penWeighing["ClientRefNo"].Value = order.ClientRefNo > 0 ? order.ClientRefNo : int.MinValue;
            penWeighing["ClientName"].Value = order.ClientName;
            penWeighing["SupplierRefNo"].Value = order.SupplierRefNo > 0 ? order.SupplierRefNo : int.MinValue;
            penWeighing["SupplierName"].Value = order.SupplierName;
            penWeighing["ProductRefNo"].Value = order.Lines[0].ProductRefNo;
            penWeighing["ProductName"].Value = order.Lines[0].ProductName;
            // Tare, gross, product and quality values come from the first order line only.
            penWeighing["Tare"].Value = order.Lines[0].Tara;
            penWeighing["TareDate"].Value = order.Lines[0].TaraDateTime;
            penWeighing["Gross"].Value = order.Lines[0].Brut;
            penWeighing["GrossDate"].Value = order.Lines[0].BrutDateTime;
            // Net is the total over all order lines, not only the first, so it can differ from
            // gross minus tare on the first line.
            penWeighing["Net"].Value = order.Lines.TotalNet();
            penWeighing["MoistureContent"].Value = order.Lines[0].HumidityPercent;
            penWeighing["Impurities"].Value = order.Lines[0].ImpuritiesPercent;
            // Commas are turned into dots before conversion, so a custom text of "1,25" is passed
            // on as "1.25". Custom1 through Custom5 fill Density, BS, BD, BI and AP.
            penWeighing["Density"].Value = ROLibrary.DecimalValue(order.Custom1.Replace(",", "."));
            penWeighing["BS"].Value = ROLibrary.DecimalValue(order.Custom2.Replace(",", "."));
            penWeighing["BD"].Value = ROLibrary.DecimalValue(order.Custom3.Replace(",", "."));
            penWeighing["BI"].Value = ROLibrary.DecimalValue(order.Custom4.Replace(",", "."));
            penWeighing["AP"].Value = ROLibrary.DecimalValue(order.Custom5.Replace(",", "."));
            penWeighing["ShippingDocIn"].Value = order.Notes2;
            penWeighing["ShippingDocOut"].Value = order.ShippingNotesNo;
            penWeighing["LocationFrom"].Value = order.SupplierLocation.Name;
            penWeighing["LocationTo"].Value = order.CustomerLocation.Name;
            penWeighing["StorageName"].Value = order.Department.Name;
            penWeighing["Notes"].Value = order.Notes;
            penWeighing["VehicleRegNo"].Value = order.VehicleRegNo;
            // The reference order and line are copied only when the external order is saved and
            // both comment fields convert to numbers above zero. Any exception here is ignored, so
            // the weighing is still written without these two fields.
            try { if (!order.ExternalOrder.IsNew && ROLibrary.NumericValue(order.ExternalOrder.OrderComments) > 0 && ROLibrary.NumericValue(order.ExternalOrder.LineComments) > 0) { penWeighing["OrderNoRef"].Value = order.ExternalOrder.OrderComments; penWeighing["OrderLineNoRef"].Value = order.ExternalOrder.LineComments; } } catch {}

            // The result of the write is returned as the weighing-end result.
            return penWeighing.Write();
        }

        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
        }

        #endregion
	}
}
