/*
 * Connects the weighing application to a remote order web service for one department. It imports
 * transportation or customer orders by number into local external-order records, checks customer
 * credit, and exports each finished weighing line as a '#'-delimited command. Connection settings
 * and the log level are read once from per-department database settings in the constructor, and
 * every web call builds a fresh client from the stored address. CheckRemoteOrder fills the
 * inherited field set from the service reply and, unless it is called during output, writes an
 * ExternalOrder row that ProcessInput later reads back. EndWeighing builds one command per order
 * line into a queue through ProcessOutput and BuildOutput, sends them in order, and stamps lines
 * and the order as exported; m_LastCommand, shared across these calls, decides which order-number
 * slot a command uses.
 */
using System;
using System.Collections;
using System.Globalization;
using TelreTia.Common.AxaptaWSClient;
using TelreTia.Common.AppManagement;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
namespace TelreTia.Common.RemoteOrders
{
	/// <summary>
	/// RemoteOrder specialisation whose fields are filled from, and sent to, the web service rather
	/// than a file; ReadRemoteOrders, ProcessVehicle, Dispose and the parameterless ProcessOutput
	/// are left empty here.
	/// </summary>
	public class RemoteOrderAxaptaWaste : RemoteOrder
	{
		#region Member Variables
		/// <summary>
		/// Replaced by a new, freshly initialised client at the start of each method that calls the
		/// service, so no client state carries over from one call to the next.
		/// </summary>
		private WSLibrary m_AxaptaClient;
        // Web service parameters
        private string m_WSAddress;
        private string m_WSUserName;
        private string m_WSPassword;
        private string m_WSUserType;
        /// <summary>
        /// Passed as the company argument of every service call; it is also written into
        /// GroupOrderComments of imported external orders, and ProcessInput filters on it, so
        /// orders imported under one company are not picked up under another.
        /// </summary>
        private string m_WSCompany;
        /// <summary>
        /// When true, EndWeighing exports nothing unless the base class's ExportOnlySelected is
        /// set.
        /// </summary>
        private bool m_WSNoSaveDirectly = false;
        // Axapta output queue
        private Queue m_AxaptaOutput;
        // Log Type
        private TelreTia.Common.BusinessObjects.LogType m_LogType = TelreTia.Common.BusinessObjects.LogType.Minimal;
        /// <summary>
        /// Holds "TransportationOrder" or "CustomerOrder" once CheckRemoteOrder has run, or
        /// "CustomerOrder" after BuildOutput sees a new external order with a project order text.
        /// While still empty, BuildOutput writes the header "##VERSION_001#" and fills neither
        /// order-number slot.
        /// </summary>
        private string m_LastCommand = string.Empty;
        // Processing output from default web service output
        private bool m_ProcessingOutput = false;
		#endregion

		#region Construction/Finalization
		/// <summary>
		/// Unit record 1 supplies the measurement unit whose upper-cased name goes into every
		/// exported line, and weights are formatted with two decimals and at least two integer
		/// digits, e.g. 5 becomes "05.00". Parameters are read before the queue is created; the
		/// queue made here is replaced on each EndWeighing.
		/// </summary>
		public RemoteOrderAxaptaWaste(TelreTia.Common.BusinessObjects.Department department, bool importLocally) : base(department, importLocally)
		{
			RemoteOrderUnit = new TelreTia.Common.BusinessObjects.Unit();
			RemoteOrderUnit.Read(1);
			WeightsFormat = "00.00";
            // Read arguments, first to have log type
            ReadWebServiceParameters(department);
            m_AxaptaOutput = new Queue();
		}

        /// <summary>
        /// Each setting falls back to the given default when the department has none.
        /// WSNoSaveDirectly counts as true only for the exact text "True", so "true" or "1" leave
        /// it false. LogType must be a numeric string, otherwise Convert.ToInt32 throws and the
        /// constructor fails with it.
        /// </summary>
        private void ReadWebServiceParameters(TelreTia.Common.BusinessObjects.Department department)
        {
            int dep = department.ID;
            m_WSAddress = Engine.GetDBSettings(dep, "WSUrl", "www");
            m_WSUserName = Engine.GetDBSettings(dep, "WSLogin", "tot");
            m_WSPassword = Engine.GetDBSettings(dep, "WSPassword", "test");
            m_WSUserType = Engine.GetDBSettings(dep, "WSUserType", "user");
            m_WSCompany = Engine.GetDBSettings(dep, "WSCompany", "ts2");
            m_WSNoSaveDirectly = (Engine.GetDBSettings(dep, "WSNoSaveDirectly", "False") == "True");
            m_LogType = (TelreTia.Common.BusinessObjects.LogType)
                Convert.ToInt32(Engine.GetDBSettings(dep, "LogType", ((int)TelreTia.Common.BusinessObjects.LogType.Minimal).ToString()));
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Asks the service for the client's credit record. An "error 13" reply or an empty reply
        /// accepts at once; any other reply with "error" or "Feil!" is thrown, logged below and
        /// rethrown. Otherwise the reply is split on tabs and false comes back only when field 3 is
        /// "Ja" and the credit (field 1) and amount due (field 5) are both positive with credit
        /// above due, e.g. credit 1000 and due 400 gives false, credit 400 and due 1000 gives true.
        /// </summary>
        public override bool ClientCreditOK(TelreTia.Common.BusinessObjects.Order order)
        {
            m_AxaptaClient = new WSLibrary();
            m_AxaptaClient.Initialize(m_WSAddress);
			try
			{
                if (m_LogType == TelreTia.Common.BusinessObjects.LogType.Complete)
                    ManagerLibrary.LogEventIntoDatabase(System.Diagnostics.EventLogEntryType.SuccessAudit, "Axapta",
                        "<Web service output :  CustomerCredit> " + order.Client.RefNo, String.Empty, order.Department, order, string.Empty);
                // Check client credit
                string csCustomerNo = order.Client.RefNo.ToString();
                string sResult = m_AxaptaClient.CustomerCredit(m_WSUserName, m_WSUserType, m_WSPassword, m_WSCompany, csCustomerNo);
                if (m_LogType == TelreTia.Common.BusinessObjects.LogType.Complete)
                    ManagerLibrary.LogEventIntoDatabase(System.Diagnostics.EventLogEntryType.SuccessAudit, "Axapta",
                        "<Web service answer :  CustomerCredit> " + sResult, String.Empty, order.Department, order, string.Empty);
                // Check for exceptions
                if (sResult.IndexOf("error 13") >= 0) // Created by CreditControl, do not check it
                    return true;
                else if (sResult.IndexOf("error") >= 0 | sResult.IndexOf("Feil!") >= 0)
                {
                    throw new Exception(sResult);
                }
                else if (sResult.Trim().Length == 0)
                    return true;
                // Only fields 1, 3 and 5 are read. If a parse fails partway, values parsed before
                // it are kept and the rest stay zero, because the empty catch below swallows the
                // error.
                string[] sFields = sResult.Split('\t');
                decimal dCredit = 0;
                decimal dAccountDue = 0;
                try
                {
                    // Commas are turned into points before parsing. The invariant culture is used,
                    // so the result does not depend on the current culture. For example, "1,5"
                    // becomes "1.5".
                    dCredit = decimal.Parse(sFields[1].Replace(",", "."), CultureInfo.InvariantCulture);
                    dAccountDue = decimal.Parse(sFields[5].Replace(",", "."), CultureInfo.InvariantCulture);
                }
                catch { } // To be sure when validating an order we accept incomplete informations
                // A zero credit, whether parsed as zero or left at zero by a failed parse, accepts
                // the order without looking at field 3.
                if (dCredit == 0)
                    return true;
                // Check Credit
                if (sFields[3] == "Ja" && dCredit > 0 && dAccountDue > 0 && dCredit > dAccountDue)
                {
                    return false;
                }
			}
			catch (Exception e)
			{
                // Failures are logged at both Complete and Minimal levels, then rethrown as a new
                // Exception with the same message and the original as its inner exception, so
                // callers see the service text directly.
                if (m_LogType == TelreTia.Common.BusinessObjects.LogType.Complete ||
                    m_LogType == TelreTia.Common.BusinessObjects.LogType.Minimal)
                    ManagerLibrary.LogEventIntoDatabase(System.Diagnostics.EventLogEntryType.Error, "Axapta",
                        "<Web service answer :  Axapta error> " + e.ToString(), String.Empty, order.Department, order, string.Empty);
                throw new Exception(e.Message, e);
			}
            return true;
        }

        #endregion

        #region Private Communication Methods
        /// <summary>
        /// Serialises the current field values into one '#'-terminated command, reading the field
        /// set that ProcessOutput has just filled for a single line. The order number goes into the
        /// first slot for transportation orders or the second for customer orders, the other
        /// staying empty; e.g. with "CustomerOrder", department "D1" and order "123" the command
        /// starts "#CustomerOrder#VERSION_001#D1##123#".
        /// </summary>
        private string BuildOutput(TelreTia.Common.BusinessObjects.Order order)
        {
            // Changing m_LastCommand here affects later calls too, including
            // ProcessOtherInputFields and the next BuildOutput, since the field is shared instance
            // state.
            if (order.ExternalOrder.IsNew && !String.IsNullOrEmpty(order.Project.OrderTxt))
                m_LastCommand = "CustomerOrder";
            string sOutput = "#" + m_LastCommand + "#" + "VERSION_001" + "#";
            // Department name
            sOutput += order.Department.Name + "#";
            sOutput += (m_LastCommand.ToLower() == "transportationorder" ? 
                this[RemoteOrderFields.OrderNo].FieldValueTrimmed : string.Empty) + "#";
            sOutput += (m_LastCommand.ToLower() == "customerorder" ?
                this[RemoteOrderFields.OrderNo].FieldValueTrimmed : string.Empty) + "#";
            // Client fields
            sOutput += this[RemoteOrderFields.ClientRefNo].FieldValueTrimmed + "#";
            sOutput += this[RemoteOrderFields.ClientName].FieldValueTrimmed + "#";
            sOutput += this[RemoteOrderFields.ClientAddress1].FieldValueTrimmed + (this[RemoteOrderFields.ClientAddress2].FieldValueTrimmed.Length > 0 ? "\r\n" + this[RemoteOrderFields.ClientAddress2].FieldValueTrimmed : string.Empty) + "#";
            sOutput += this[RemoteOrderFields.ClientPostNo].FieldValueTrimmed + "#";
            sOutput += this[RemoteOrderFields.ClientPostOffice].FieldValueTrimmed + "#";
            sOutput += this[RemoteOrderFields.ClientOrgNo].FieldValueTrimmed + "#";
            sOutput += this[RemoteOrderFields.ClientBetBet].FieldValueTrimmed + "#";
            sOutput += this[RemoteOrderFields.ClientProjectRefNo].FieldValueTrimmed + "#";
            sOutput += this[RemoteOrderFields.CountyNo].FieldValueTrimmed + "#";
            sOutput += this[RemoteOrderFields.Payment].FieldValueTrimmed + "#";
            sOutput += this[RemoteOrderFields.VehicleRegNo].FieldValueTrimmed + "#";
            sOutput += this[RemoteOrderFields.VehicleRefNo].FieldValueTrimmed + "#";
            // Project Fields
            sOutput += this[RemoteOrderFields.WeighingID].FieldValueTrimmed + "#";
            sOutput += this[RemoteOrderFields.ProductRefNo].FieldValueTrimmed + "#";
            sOutput += this[RemoteOrderFields.ProductName].FieldValueTrimmed + "#";
            sOutput += this[RemoteOrderFields.MeasurementUnit].FieldValueTrimmed + "#";
            sOutput += this[RemoteOrderFields.NetWeight].FieldValueTrimmed + "#";
            sOutput += this[RemoteOrderFields.DateIn].FieldValueTrimmed + "#";
            sOutput += this[RemoteOrderFields.TimeIn].FieldValueTrimmed + "#";
            sOutput += this[RemoteOrderFields.WeightIn].FieldValueTrimmed + "#";
            sOutput += this[RemoteOrderFields.DateOut].FieldValueTrimmed + "#";
            sOutput += this[RemoteOrderFields.TimeOut].FieldValueTrimmed + "#";
            sOutput += this[RemoteOrderFields.WeightOut].FieldValueTrimmed + "#";
            // NetWeight is sent a second time in this slot, so each command carries it both after
            // MeasurementUnit and after WeightOut.
            sOutput += this[RemoteOrderFields.NetWeight].FieldValueTrimmed + "#";
            sOutput += this[RemoteOrderFields.Notes].FieldValueTrimmed + "#";
            // Notes2 is read straight from the order rather than from the field set, so it is
            // neither padded nor trimmed.
            sOutput += order.Notes2 + "#";
            return sOutput;
        }
        /// <summary>
        /// Builds a "#TABLE#...#FIELD#...#RANGE#...#" query for one item id and returns the reply
        /// text as it stands, without splitting or trimming; CheckRemoteOrder stores it as the
        /// product name. An "error" or "Feil!" reply, or a failed call, is logged at Complete or
        /// Minimal level and rethrown.
        /// </summary>
        private string GetProductName(string prodRefNo)
        {
            m_AxaptaClient = new WSLibrary();
            m_AxaptaClient.Initialize(m_WSAddress);
            string sOrderData = string.Empty;
            string sData = "#TABLE#InventTable";
            sData += "#FIELD#ItemName";
            sData += "#RANGE#ItemId#" + prodRefNo;
            sData += "#";
            try
            {
                string sResult = m_AxaptaClient.GetData(m_WSUserName, m_WSUserType, m_WSPassword, m_WSCompany, sData);
                // Check for exceptions
                if (sResult.IndexOf("error") >= 0 | sResult.IndexOf("Feil!") >= 0)
                    throw new Exception(sResult);
                sOrderData = sResult;
            }
            catch (Exception err)
            {
                if (m_LogType == TelreTia.Common.BusinessObjects.LogType.Complete || m_LogType == TelreTia.Common.BusinessObjects.LogType.Minimal)
                    ManagerLibrary.LogEventIntoDatabase(System.Diagnostics.EventLogEntryType.Error, "Axapta",
                        "<Web service answer :  GetProductName> " + err.Message, String.Empty, null, null, string.Empty);
                throw err;
            }
            return sOrderData;
        }
        /// <summary>
        /// Same query pattern as GetProductName but with a sort index and two ranges, KodeType
        /// fixed to "NS" and VareNr set to the product reference. The whole reply becomes the
        /// ProductGroup field value, and failures are logged and rethrown the same way.
        /// </summary>
        private string GetProductGroup(string prodRefNo)
        {
            m_AxaptaClient = new WSLibrary();
            m_AxaptaClient.Initialize(m_WSAddress);
            string sOrderData = string.Empty;
            string sData =  "#TABLE#Trc_ContainerAvfallsKodeVare";
            sData += "#SORTINDEX#KodeTypeVareNr";
            sData += "#FIELD#KodeAvfall";
            sData += "#RANGE#KodeType#NS";
            sData += "#RANGE#VareNr#" + prodRefNo;
            sData += "#";
            try
            {
                string sResult = m_AxaptaClient.GetData(m_WSUserName, m_WSUserType, m_WSPassword, m_WSCompany, sData);
                // Check for exceptions
                if (sResult.IndexOf("error") >= 0 | sResult.IndexOf("Feil!") >= 0)
                    throw new Exception(sResult);
                sOrderData = sResult;
            }
            catch (Exception err)
            {
                if (m_LogType == TelreTia.Common.BusinessObjects.LogType.Complete || m_LogType == TelreTia.Common.BusinessObjects.LogType.Minimal)
                    ManagerLibrary.LogEventIntoDatabase(System.Diagnostics.EventLogEntryType.Error, "Axapta",
                        "<Web service answer :  GetProductGroup> " + err.Message, String.Empty, null, null, string.Empty);
                throw err;
            }
            return sOrderData;
        }
        /// <summary>
        /// Returns the text between the first occurrence of searchFrom and the first occurrence of
        /// searchTo, matched on lower-cased copies but cut from the original string, with leading
        /// tabs removed; an empty searchTo means up to the end. For example
        /// "CustTable\ta\tbTra_CustTable" with "CustTable" and "Tra_CustTable" gives "a\tb". When
        /// the computed start or length is out of range, Substring throws and the catch returns an
        /// empty string.
        /// </summary>
        private string GetSubData(string stringToSearch, string searchFrom, string searchTo)
        {
			try
			{
				string initialString = stringToSearch;
				stringToSearch = stringToSearch.ToLower();
				searchFrom = searchFrom.ToLower();
				searchTo = searchTo.ToLower();
				int beginIndex = stringToSearch.IndexOf(searchFrom);
				int endIndex = (searchTo != string.Empty ? stringToSearch.IndexOf(searchTo) : stringToSearch.Length);
				return (initialString.Substring(beginIndex + searchFrom.Length, endIndex - beginIndex - searchFrom.Length)).TrimStart('\t');
			}
			catch 
			{
				return string.Empty;
			}
        }
		#endregion

		#region Overrides
        /// <summary>
        /// Left empty: this class fetches orders one number at a time through CheckRemoteOrder
        /// instead of reading a batch.
        /// </summary>
        public override void ReadRemoteOrders()
        {
        }
        /// <summary>
        /// Queues the field definitions with their width, padding side and, for the first LineNo, a
        /// '0' pad character. LineNo and ClientProjectName are each enqueued twice, first with
        /// widths 7 and 30, later with 10 and 50.
        /// </summary>
        protected override void BuildFields()
        {
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.OrderNo,                  10, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.LineNo,                   7, PadDirection.PadLeft, '0'));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientRefNo,              15, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientName,               45, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientAddress1,           45, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientAddress2,           45, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientPostNo,             20, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientPostOffice,         45, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientPhone,              20, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientFax,                20, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientEmail,              30, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientWWW,                50, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientBetBet,             15, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientOrgNo,              15, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ProductRefNo,             30, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ProductName,              45, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.MeasurementUnit,          6, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ProductGroup,             10, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.DeliveryDate,             6, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ExportDate,               6, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.NetWeight,                22, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.VehicleRegNo,             10, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.WeighingID,               10, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectName,        30, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.CountyNo,                 10, PadDirection.PadRight));
            // One character wide: ProcessOutput fills it with "J" or "N" and CheckRemoteOrder
            // always with "N".
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.Payment,                  1,  PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.VehicleRefNo,             15, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectRefNo,       30, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.Notes,                    255,PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.OrderComments,            255,PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.LineComments,             255,PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.DateIn,					6,  PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.TimeIn,					5,  PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.WeightIn,					22, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.DateOut,					6,  PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.TimeOut,					5,  PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.WeightOut,				22, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.InvoiceNotes,				100,PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.LineNo,					10, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectCode,		10, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.Driver,					10, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectName,		50, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectAddress1,	30, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectAddress2,	30, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectPostNo,		10, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectPostOffice,	50, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ProductUnitPrice,			22, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.DiscountValue,			22, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.DiscountPercent,			22, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.TotalValue,				22, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.TransporterValue,			22, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.AdministrativePercent,	22, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.IncludeProduct,           1, PadDirection.PadRight));			
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.AddProduct,				1,  PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.WeighingNo,				10, PadDirection.PadRight));
        }

        /// <summary>
        /// Finds the first external order with this number whose Processed value is below 2, that
        /// is not deleted, has status "N" and info "1", and was imported under this company, which
        /// are the values WriteToDatabase stores. Quotes in the number and company are doubled for
        /// the SQL literal, e.g. O'Neil becomes O''Neil. The group and line numbers are not used.
        /// </summary>
        protected override TelreTia.Common.BusinessObjects.ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            GenericCollection orders = new GenericCollection("ExternalOrders");
            orders.Criteria = "Processed < 2 AND RecordDeleted = 0 AND OrderNo = '" + (remoteOrderNumber ?? string.Empty).Replace("'", "''") + "'" + 
                " AND RecordStatus = 'N' AND RecordInfo = '1'" +
                " AND GroupOrderComments = '" + (this.m_WSCompany ?? string.Empty).Replace("'", "''") + "'";
            orders.ReadCollection();
            TelreTia.Common.BusinessObjects.ExternalOrder extOrder = null;
            // No match returns null and leaves the field set untouched; otherwise the first record
            // found wins if several match.
            if (orders.Count > 0)
                extOrder = orders[0] as TelreTia.Common.BusinessObjects.ExternalOrder;
            else
                return null;
            // Populate the fields
            this[RemoteOrderFields.RecordStatus].FieldValue = extOrder.RecordStatus;
            // RecordStatus and RecordInfo are copied back as they were stored, normally "N" and
            // "1".
            this[RemoteOrderFields.RecordInfo].FieldValue = extOrder.RecordInfo;
            this[RemoteOrderFields.OrderComments].FieldValue = extOrder.OrderComments;
            this[RemoteOrderFields.LineComments].FieldValue = extOrder.LineComments;
            // Order
            this[RemoteOrderFields.OrderNo].FieldValue = extOrder.OrderNo;
            // Client
            this[RemoteOrderFields.ClientRefNo].FieldValue = extOrder.ClientRefNo.ToString();
            this[RemoteOrderFields.ClientName].FieldValue = extOrder.ClientName;
            this[RemoteOrderFields.ClientAddress1].FieldValue = extOrder.ClientAddress1;
            this[RemoteOrderFields.ClientAddress2].FieldValue = extOrder.ClientAddress2;
            this[RemoteOrderFields.ClientPostNo].FieldValue = extOrder.ClientPostNo;
            this[RemoteOrderFields.ClientPostOffice].FieldValue = extOrder.ClientPostOffice;
            this[RemoteOrderFields.ClientPhone].FieldValue = extOrder.ClientPhone;
            this[RemoteOrderFields.ClientFax].FieldValue = extOrder.ClientFax;
            // Product
            this[RemoteOrderFields.ProductRefNo].FieldValue = extOrder.ProductRefNo.ToString();
            this[RemoteOrderFields.ProductName].FieldValue = extOrder.ProductName.ToString();
            // Vehicle
            this[RemoteOrderFields.DeliveryDate].FieldValue = extOrder.DeliveryDate.ToString();
            this[RemoteOrderFields.VehicleRefNo].FieldValue = extOrder.VehicleRefNo.ToString();
            this[RemoteOrderFields.VehicleRegNo].FieldValue = extOrder.VehicleRegNo.ToString();
            // The transport value saved from the service's CountyNo field goes back into CountyNo,
            // which ProcessOtherInputFields later uses to pick a post code.
            this[RemoteOrderFields.CountyNo].FieldValue = extOrder.Transport;
            // Project
            if (extOrder.ClientProjectRefNo > 0)
                this[RemoteOrderFields.ClientProjectRefNo].FieldValue = extOrder.ClientProjectRefNo.ToString();
            this[RemoteOrderFields.ClientProjectName].FieldValue = extOrder.ClientProjectName.ToString();
            this[RemoteOrderFields.ClientProjectAddress1].FieldValue = extOrder.ClientProjectAddress1.ToString();
            this[RemoteOrderFields.ClientProjectPostNo].FieldValue = extOrder.ClientProjectPostNo.ToString();
            // mark the remote order as processed
            extOrder.Processed = TelreTia.Common.BusinessObjects.ProcessStates.Processed;
            // The Processed state is saved before the record is returned, so the caller receives
            // an order already marked as processed.
            extOrder.Write();

            return extOrder;
        }

        /// <summary>
        /// The base hook stays empty; export goes through the overload below, which EndWeighing
        /// calls with the order.
        /// </summary>
        protected override void ProcessOutput()
        {
        }

        /// <summary>
        /// Refreshes an imported order from the service, then fills the field set once per order
        /// line and queues the command that BuildOutput makes from it. m_ProcessingOutput is raised
        /// around the refresh so CheckRemoteOrder updates the fields and m_LastCommand without
        /// writing a new ExternalOrder row, and the finally clears it even when the refresh throws.
        /// Lines are numbered from 1 in the order of order.Lines, which EndWeighing relies on to
        /// pair each queued command with its line by index.
        /// </summary>
        private void ProcessOutput(TelreTia.Common.BusinessObjects.Order order)
        {
            try
            {
                m_ProcessingOutput = true;
                // See if we have to update the external order status
                if (!order.ExternalOrder.IsNew)
                    CheckRemoteOrder(order.ExternalOrder.OrderNo, order.ExternalOrder.OrderNo, "1");
            }
            finally
            {
                m_ProcessingOutput = false;
            }
            int totalLineNo = 1;
            foreach (TelreTia.Common.BusinessObjects.OrderLine orderLine in order.Lines)
            {
                // Order
                this[RemoteOrderFields.OrderNo].FieldValue = order.ExternalOrder.IsNew ? order.Project.OrderTxt : order.ExternalOrder.OrderNo;
                // Client
                this[RemoteOrderFields.ClientRefNo].FieldValue = order.Client.RefNo.ToString();
                // Client values come from the local client record rather than from the imported
                // data, so local edits to the client are what gets exported.
                this[RemoteOrderFields.ClientName].FieldValue = order.Client.Name;
                this[RemoteOrderFields.ClientAddress1].FieldValue = order.Client.Address1;
                this[RemoteOrderFields.ClientAddress2].FieldValue = order.Client.Address2;
                this[RemoteOrderFields.ClientPostNo].FieldValue = order.Client.PostCode.Code;
                this[RemoteOrderFields.ClientPostOffice].FieldValue = order.Client.PostOffice;
                this[RemoteOrderFields.ClientOrgNo].FieldValue = order.Client.OrgNo.ToString();
                this[RemoteOrderFields.ClientPhone].FieldValue = order.Client.Tel1;
                this[RemoteOrderFields.ClientFax].FieldValue = order.Client.Fax1;
                this[RemoteOrderFields.ClientEmail].FieldValue = order.Client.Email;
                this[RemoteOrderFields.ClientWWW].FieldValue = order.Client.Web;
                this[RemoteOrderFields.ClientBetBet].FieldValue = "";
                // Product
                this[RemoteOrderFields.ProductRefNo].FieldValue = orderLine.Product.RefNo.ToString();
                this[RemoteOrderFields.ProductName].FieldValue = orderLine.Product.Name;
                // Every line carries the same unit, the name of the unit read in the constructor.
                this[RemoteOrderFields.MeasurementUnit].FieldValue = RemoteOrderUnit.Name.ToUpper();
                this[RemoteOrderFields.ProductGroup].FieldValue = orderLine.Product.ProductGroup.RefNo.ToString();
                // Vehicle
                this[RemoteOrderFields.DeliveryDate].FieldValue = DateTime.Now.ToString("ddMMyy");
                // Both dates are the current date as day, month and two-digit year, not the
                // weighing time.
                this[RemoteOrderFields.ExportDate].FieldValue = DateTime.Now.ToString("ddMMyy");
                // A positive M3stk is sent in place of the net weight, and DFD flips the sign of
                // whichever is used; e.g. Net 1234.5 with DFD set gives -1234.5, formatted
                // "-1234.50". The comma replace keeps the point as decimal separator in cultures
                // that format with a comma.
                this[RemoteOrderFields.NetWeight].FieldValue = (orderLine.M3stk > 0 ? (orderLine.M3stk * (order.DFD ? -1 : 1)).ToString(WeightsFormat).Replace(",", ".") :
                    (orderLine.Net * (order.DFD ? -1 : 1)).ToString(WeightsFormat).Replace(",", ".")); // replace , with . because of localization!
                this[RemoteOrderFields.VehicleRegNo].FieldValue = order.Vehicle.RegNo;
                // Project
                this[RemoteOrderFields.WeighingID].FieldValue = order.DepRunningNo.ToString();
                this[RemoteOrderFields.ClientProjectName].FieldValue = order.Project.Name;
                this[RemoteOrderFields.CountyNo].FieldValue = order.CountyNo;
                this[RemoteOrderFields.Payment].FieldValue = (order.Payment ? "J" : "N");
                this[RemoteOrderFields.VehicleRefNo].FieldValue = Convert.ToString(order.Vehicle.RefNo);
                this[RemoteOrderFields.ClientProjectRefNo].FieldValue = Convert.ToString(order.Project.RefNo);
                this[RemoteOrderFields.Notes].FieldValue = order.Notes;
                this[RemoteOrderFields.DateIn].FieldValue = order.S1_Datetime.ToString("ddMMyy");
                // Times use the 24-hour "HH:mm" pattern, five characters, matching the width of
                // TimeIn and TimeOut.
                this[RemoteOrderFields.TimeIn].FieldValue = order.S1_Datetime.ToString("HH:mm");
                this[RemoteOrderFields.WeightIn].FieldValue = orderLine.S1_Weight.ToString(WeightsFormat).Replace(",", ".");
                // The out date and time use DeliveryDate when it is set above DateTime.MinValue,
                // otherwise the second weighing time.
                this[RemoteOrderFields.DateOut].FieldValue = (order.DeliveryDate > DateTime.MinValue ? order.DeliveryDate : order.S2_Datetime).ToString("ddMMyy");
                this[RemoteOrderFields.TimeOut].FieldValue = (order.DeliveryDate > DateTime.MinValue ? order.DeliveryDate : order.S2_Datetime).ToString("HH:mm");
                this[RemoteOrderFields.WeightOut].FieldValue = orderLine.S2_Weight.ToString(WeightsFormat).Replace(",", ".");
                // WeighingNo and WeighingID both carry the department running number.
                this[RemoteOrderFields.WeighingNo].FieldValue = order.DepRunningNo.ToString();
                // Only the current loop counter is stored; the numbering starts again at 1 on
                // every call.
                this[RemoteOrderFields.LineNo].FieldValue = totalLineNo.ToString();
                // BuildOutput reads the values assigned above, so every assignment must come
                // before this call; the next line overwrites them.
                m_AxaptaOutput.Enqueue(BuildOutput(order));
                totalLineNo++;
            }
        }

        /// <summary>
        /// Left empty; the only external handle is the client field, which each calling method
        /// replaces anyway.
        /// </summary>
        public override void Dispose()
        {
        }

        /// <summary>
        /// Ends the weighing.
        /// </summary>
        /// <param name="order"></param>
        public override bool EndWeighing(TelreTia.Common.BusinessObjects.Order order)
        {
            // Returns false without exporting when direct saving is disabled and export is not
            // restricted to selected orders, or when only external orders are exported and this
            // order has neither an imported external order nor a project order text.
            if (m_WSNoSaveDirectly && !base.ExportOnlySelected)// When ExportOnlySelected we do not take into account WSNoSaveDirectly
            {
                return false;
            }
            else if (ExportOnlyExternal && order.ExternalOrder.IsNew && string.IsNullOrEmpty(order.Project.OrderTxt))
                return false;
            // A fresh queue per call, so commands queued for an earlier order are not sent with
            // this one.
            m_AxaptaOutput = new Queue();
            ProcessOutput(order);
            // Mark order as completed when reintegrating
            if (!order.ExternalOrder.IsNew)
            {
                // The imported order is saved as WeighingComplete before any line is sent and only
                // moved to WeighingCompleteOk after every line has gone through, so a failed send
                // leaves it at WeighingComplete.
                order.ExternalOrder.Processed = TelreTia.Common.BusinessObjects.ProcessStates.WeighingComplete;
                order.ExternalOrder.Write();
            }
            // Process outptut
            try
            {
                // i pairs each queued command with order.Lines[i]; this works because
                // ProcessOutput enqueues one command per line, in the same order, and the skip
                // branch below also advances i.
                int i = 0;
                foreach (string command in m_AxaptaOutput)
                {
                    // A line the service accepted on an earlier attempt is not sent again.
                    if (order.Lines[i].ExportedID > DateTime.MinValue)
                    {
                        i++;
                        continue;
                    }
                    m_AxaptaClient = new WSLibrary();
                    m_AxaptaClient.Initialize(m_WSAddress);
                    if (m_LogType == TelreTia.Common.BusinessObjects.LogType.Complete)
                        ManagerLibrary.LogEventIntoDatabase(System.Diagnostics.EventLogEntryType.SuccessAudit, "Axapta", 
                            "<Web service output :  CreateWeight> ", command, order.Department, order, string.Empty);
                    // A reply containing "error" or "Feil!" aborts the loop; lines sent before it
                    // keep their ExportedID, so a later run resumes at the line that failed.
                    string sResult = m_AxaptaClient.CreateWeight(m_WSUserName, m_WSUserType, m_WSPassword, m_WSCompany, command);
                    if (sResult.IndexOf("error") >= 0 | sResult.IndexOf("Feil!") >= 0)
                    {
                        throw new Exception(sResult);
                    }
                    // Mark order line as exported
                    order.Lines[i].ExportedID = DateTime.Now;
                    order.Lines[i].Write();
                    if (m_LogType == TelreTia.Common.BusinessObjects.LogType.Complete)
                    ManagerLibrary.LogEventIntoDatabase(System.Diagnostics.EventLogEntryType.SuccessAudit, "Axapta",
                           "<Web service answer :  CreateWeight> " + sResult, String.Empty, order.Department, order, string.Empty);
                    i++;
                }
			}
			catch (Exception e)
			{
                // The rethrown exception appends the weighing number to the message, e.g.
                // "...\r\nWeighing 57 was not exported!", and the order's own ExportedID is left
                // as it was.
                if (m_LogType == TelreTia.Common.BusinessObjects.LogType.Complete || m_LogType == TelreTia.Common.BusinessObjects.LogType.Minimal)
                    ManagerLibrary.LogEventIntoDatabase(System.Diagnostics.EventLogEntryType.Error, "Axapta",
                        "<Web service answer :  Axapta error> " + e.ToString(), "Weighing " + order.DepRunningNo + " was not exported!", order.Department, order, string.Empty);
                throw new Exception(e.Message + "\r\nWeighing " + order.DepRunningNo + " was not exported!" , e);
			}
            // Mark order as exported
            order.ExportedID = Convert.ToInt32(DateTime.Now.ToString("yyyyMMdd"));
            order.Write();
            if (!order.ExternalOrder.IsNew)
            {
                order.ExternalOrder.Processed = TelreTia.Common.BusinessObjects.ProcessStates.WeighingCompleteOk;
                order.ExternalOrder.Write();
            }
            return true;
        }
        /// <summary>
        /// Checks the remote order.
        /// </summary>
        /// <param name="remoteOrderGroupNumber"></param>
        /// <param name="remoteOrderNumber"></param>
        /// <param name="remoteOrderLineNumber"></param>
        /// <returns></returns>
        public override bool CheckRemoteOrder(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            // Fetches the order first as a transportation order and, if that reply lacks the
            // expected sections, as a customer order. Each reply is cut into tab-separated
            // sections between the markers CustTable, Tra_CustTable, Tra_Anlegg,
            // Trc_ContainerUtleie and Trc_ContainerHistorikk, and each section must reach a
            // minimum field count. On success it fills the fields, sets m_LastCommand and, outside
            // ProcessOutput, saves an ExternalOrder row; it returns false when neither form is
            // valid.
            m_AxaptaClient = new WSLibrary();
            m_AxaptaClient.Initialize(m_WSAddress);
            string sOrderData = string.Empty;
            // check transportationorders
            try
            {
                //*********************
                // Import Axapta Orders
                //*********************
                if (m_LogType == TelreTia.Common.BusinessObjects.LogType.Complete)
                    ManagerLibrary.LogEventIntoDatabase(System.Diagnostics.EventLogEntryType.SuccessAudit, "Axapta",
                        "<Web service output :  TransportationOrder> " + remoteOrderNumber, String.Empty, null, null, string.Empty);
                try
                {
                    // A failed call is only rethrown when its message contains the error text
                    // tested in the catch; any other failure is logged at Complete level and
                    // leaves sOrderData empty, which sends the flow on to the customer order
                    // attempt.
                    sOrderData = m_AxaptaClient.GetCustomerData(m_WSUserName, m_WSUserType,
                        m_WSPassword, m_WSCompany, "#TransportationOrder#" + remoteOrderNumber + "#");
                }
                catch (Exception err)
                {
                    if (m_LogType==TelreTia.Common.BusinessObjects.LogType.Complete)
                        ManagerLibrary.LogEventIntoDatabase(System.Diagnostics.EventLogEntryType.Error, "Axapta", 
                            "<Web service output :  TransportationOrder> " + err.Message, String.Empty, null, null, string.Empty);
                    // Exclude error 50 in case we search for order and we want to search also customer orders
                    if (err.Message.IndexOf("Axapta error") >= 0)
                        throw new Exception(err.Message);
                }
                // With empty data every GetSubData call returns "", whose Split gives a single
                // field, so the length checks below fail and the customer order path runs.
                string strCustTable = GetSubData(sOrderData, "CustTable", "Tra_CustTable");
                string[] custFields = strCustTable.Split('\t');
                string strTransportTable = GetSubData(sOrderData, "Tra_CustTable", "Tra_Anlegg");
                string[] transportFields = strTransportTable.Split('\t');
                string strTransportAnlegg = GetSubData(sOrderData, "Tra_Anlegg", "Trc_ContainerUtleie");
                string[] anleggFields = strTransportAnlegg.Split('\t');
                string strTransport = GetSubData(sOrderData, "Trc_ContainerUtleie", "Trc_ContainerHistorikk");
                string[] strTransportFields = strTransport.Split('\t');
                string strTransportHistorikk = GetSubData(sOrderData, "Trc_ContainerHistorikk", string.Empty);
                string[] transportHistorikkFields = strTransportHistorikk.Split('\t');
                // The section lengths are tested first with &&, so field 40 of the history section
                // is only read once that section has at least 100 fields.
                bool bValidOrder = custFields.Length >= 140 && anleggFields.Length >= 44 && transportFields.Length >= 49 &&
                    strTransportFields.Length >= 130 && transportHistorikkFields.Length >= 100 &&
                    ROLibrary.NumericValue(transportHistorikkFields[40]) == 0; // Order Not Duplicated!

                // If not a transportation order import a customer order!
                m_LastCommand = "TransportationOrder";
                // m_LastCommand is switched to CustomerOrder at the end of this branch whether or
                // not the customer reply turns out valid.
                if (!bValidOrder)
                {
                    //*************************************
                    // Import a customer order from Axapta
                    //*************************************
                    try
                    {
                        // Here a failure carrying the error text returns false instead of
                        // throwing; other call failures keep whatever sOrderData held from the
                        // first attempt.
                        sOrderData = m_AxaptaClient.GetCustomerData(m_WSUserName, m_WSUserType,
                            m_WSPassword, m_WSCompany, "#CustomerOrder#" + remoteOrderNumber + "#");
                    }
                    catch (Exception err)
                    {
                        if (m_LogType == TelreTia.Common.BusinessObjects.LogType.Complete)
                            ManagerLibrary.LogEventIntoDatabase(System.Diagnostics.EventLogEntryType.Error, "Axapta", 
                                "<Web service output : CustomerOrder> " + err.Message, String.Empty, null, null, string.Empty);
                        // Exclude error 50 in case we search for order and we want to search also customer orders
                        if (err.Message.IndexOf("Axapta error") >= 0)
                            return false;
                    }
                    if (m_LogType == TelreTia.Common.BusinessObjects.LogType.Complete)
                        ManagerLibrary.LogEventIntoDatabase(System.Diagnostics.EventLogEntryType.Error, "Axapta", 
                            "<Web service answer : TransportationOrder> " + sOrderData, String.Empty, null, null, string.Empty);
                    // Unlike the first reply, this one is also checked for "error" or "Feil!"
                    // text, which is thrown to the outer catch.
                    if (sOrderData.IndexOf("error") >= 0 | sOrderData.IndexOf("Feil!") >= 0)
                        throw new Exception(sOrderData);
                    strCustTable = GetSubData(sOrderData, "CustTable", "Tra_CustTable");
                    custFields = strCustTable.Split('\t');
                    strTransportTable = GetSubData(sOrderData, "Tra_CustTable", "Tra_Anlegg");
                    transportFields = strTransportTable.Split('\t');
                    strTransportAnlegg = GetSubData(sOrderData, "Tra_Anlegg", "Trc_ContainerUtleie");
                    anleggFields = strTransportAnlegg.Split('\t');
                    // The customer form is read without a history section, so Trc_ContainerUtleie
                    // runs to the end of the reply and transportHistorikkFields keeps the split
                    // made from the first reply.
                    strTransport = GetSubData(sOrderData, "Trc_ContainerUtleie", "");
                    strTransportFields = strTransport.Split('\t');
                    bValidOrder = custFields.Length >= 140 & anleggFields.Length >= 44 &
                        transportFields.Length >= 49 &
                        strTransportFields.Length >= 130;
                    // check if customer order is rejected
                    if (bValidOrder && strTransportFields[39].ToUpper() == "JA")
                        throw new Exception("Order rejected by axapta!");
                    m_LastCommand = "CustomerOrder";
                }
                if (bValidOrder)
                {
                    // Fields are filled from fixed positions in each section, using the lengths
                    // checked above.
                    this[RemoteOrderFields.OrderNo].FieldValue = remoteOrderNumber;
                    this[RemoteOrderFields.Payment].FieldValue = "N";
                    // Client
                    this[RemoteOrderFields.ClientRefNo].FieldValue = custFields[0].Trim();
                    this[RemoteOrderFields.ClientName].FieldValue = custFields[1];
                    string[] strAddress = custFields[2].Split(',');
                    if (strAddress.Length > 1)
                    {
                        this[RemoteOrderFields.ClientAddress1].FieldValue = strAddress[0];
                        this[RemoteOrderFields.ClientAddress2].FieldValue = string.Empty;
                        this[RemoteOrderFields.ClientPostOffice].FieldValue = custFields[76].Replace(Convert.ToString('\0'), "");
                        this[RemoteOrderFields.ClientPostNo].FieldValue = strAddress[1].Trim().Length >= 4 ? strAddress[1].Trim().Substring(0, 4) : string.Empty;
                    }
                    else
                    {
                        this[RemoteOrderFields.ClientAddress1].FieldValue = custFields[2];
                        this[RemoteOrderFields.ClientAddress2].FieldValue = string.Empty;
                    }
                    this[RemoteOrderFields.ClientPhone].FieldValue = custFields[3];
                    this[RemoteOrderFields.ClientFax].FieldValue = custFields[4];
                    this[RemoteOrderFields.ClientEmail].FieldValue = custFields[36];
                    this[RemoteOrderFields.ClientWWW].FieldValue = custFields[35];
                    this[RemoteOrderFields.ClientBetBet].FieldValue = custFields[8];
                    this[RemoteOrderFields.ClientOrgNo].FieldValue = custFields[33];
                    // Project
                    this[RemoteOrderFields.ClientProjectRefNo].FieldValue = anleggFields[1];
                    this[RemoteOrderFields.ClientProjectName].FieldValue = anleggFields[2];
                    // The project address joins fields 13 and 14 with a space, leaving out the
                    // space when field 14 is empty.
                    this[RemoteOrderFields.ClientProjectAddress1].FieldValue = anleggFields[13] +
                        (String.IsNullOrEmpty(anleggFields[14]) ? string.Empty : " " + anleggFields[14]);
                    this[RemoteOrderFields.ClientProjectPostNo].FieldValue = anleggFields[5];
                    // Vehicle
                    this[RemoteOrderFields.CountyNo].FieldValue = strTransportFields[57];
                    // Product is only available in transport orders, if transport order is a customer order no product will be sent
                    if (m_LastCommand.ToLower() == "transportationorder")
                    {
                        // The product reference prefers history field 88 and falls back to field
                        // 44 when 88 is blank.
                        if (transportHistorikkFields[88].Trim().Length > 0) // Applies only for transport orders
                            this[RemoteOrderFields.ProductRefNo].FieldValue = transportHistorikkFields[88];
                        else
                            this[RemoteOrderFields.ProductRefNo].FieldValue = transportHistorikkFields[44];
                    }
                    else
                        this[RemoteOrderFields.ProductRefNo].FieldValue = "";
                    // A non-empty product reference triggers two more service calls,
                    // GetProductGroup then GetProductName, whose raw replies become the group and
                    // the name; a failure in either leaves through the outer catch.
                    if (this[RemoteOrderFields.ProductRefNo].FieldValue.Length > 0)
                    {
                        this[RemoteOrderFields.ProductGroup].FieldValue = GetProductGroup(this[RemoteOrderFields.ProductRefNo].FieldValue);
                        this[RemoteOrderFields.ProductName].FieldValue = GetProductName(this[RemoteOrderFields.ProductRefNo].FieldValue);
                    }
                    else
                    {
                        this[RemoteOrderFields.ProductGroup].FieldValue = "";
                        this[RemoteOrderFields.ProductName].FieldValue = "";
                    }
                    // Comments are copied only when the history split has at least 107 fields
                    // (upper bound above 105), so index 105 exists; otherwise both comment fields
                    // keep earlier values.
                    if (transportHistorikkFields.GetUpperBound(0) > 105)
                    {
                        this[RemoteOrderFields.OrderComments].FieldValue = transportHistorikkFields[11];
                        this[RemoteOrderFields.LineComments].FieldValue = transportHistorikkFields[105];
                    }

                    // Skipped while ProcessOutput refreshes an order, so a re-check during export
                    // does not add another pending ExternalOrder row.
                    if (!m_ProcessingOutput)
                        WriteToDatabase();
                    return true;
                }
                else
                    return false;
            }
            catch (Exception excp)
            {
                // Failures are logged at Complete and Minimal levels and rethrown with the same
                // message, the original kept as inner exception.
                if (m_LogType == TelreTia.Common.BusinessObjects.LogType.Complete || 
                    m_LogType == TelreTia.Common.BusinessObjects.LogType.Minimal)
                    ManagerLibrary.LogEventIntoDatabase(System.Diagnostics.EventLogEntryType.Error, "Axapta",
                        "<Web service answer :  Axapta error> " + excp.ToString(), String.Empty, null, null, string.Empty);
                throw new Exception(excp.Message, excp);
            }
        }
        /// <summary>
        /// Saves the current fields as a new ExternalOrder with status "N", info "1" and the
        /// company in GroupOrderComments, exactly the values ProcessInput filters on, so a later
        /// ProcessInput for the same number finds it. Numeric references are stored only when
        /// ROLibrary reports a nonzero value, and client name and address lines are passed through
        /// TrimTo with 30.
        /// </summary>
        private void WriteToDatabase()
        {
            TelreTia.Common.BusinessObjects.ExternalOrder externalOrder = new TelreTia.Common.BusinessObjects.ExternalOrder();
            externalOrder.RecordStatus = "N";
            externalOrder.RecordInfo = "1";
            externalOrder.OrderComments = this[RemoteOrderFields.OrderComments].FieldValueTrimmed;
            externalOrder.LineComments = this[RemoteOrderFields.LineComments].FieldValueTrimmed;
            // GroupOrderNo and OrderNo both receive the same order number.
            externalOrder.GroupOrderNo = externalOrder.OrderNo = this[RemoteOrderFields.OrderNo].FieldValueTrimmed;
            // Client
            if (ROLibrary.NumericLongValue(this[RemoteOrderFields.ClientRefNo].FieldValueTrimmed) != 0)
                externalOrder.ClientRefNo = Convert.ToInt64(this[RemoteOrderFields.ClientRefNo].FieldValueTrimmed);
            externalOrder.ClientName = TrimTo(this[RemoteOrderFields.ClientName].FieldValueTrimmed, 30);
            externalOrder.ClientAddress1 = TrimTo(this[RemoteOrderFields.ClientAddress1].FieldValueTrimmed, 30);
            externalOrder.ClientAddress2 = TrimTo(this[RemoteOrderFields.ClientAddress2].FieldValueTrimmed, 30);
            externalOrder.ClientPostNo = this[RemoteOrderFields.ClientPostNo].FieldValueTrimmed;
            externalOrder.ClientPostOffice = this[RemoteOrderFields.ClientPostOffice].FieldValueTrimmed;
            externalOrder.ClientPhone = this[RemoteOrderFields.ClientPhone].FieldValueTrimmed;
            externalOrder.ClientFax = this[RemoteOrderFields.ClientFax].FieldValueTrimmed;
            // Vehicle
            externalOrder.Transport = this[RemoteOrderFields.CountyNo].FieldValueTrimmed;
            // Project
            if (ROLibrary.NumericValue(this[RemoteOrderFields.ClientProjectRefNo].FieldValueTrimmed) != 0)
                externalOrder.ClientProjectRefNo = Convert.ToInt32(this[RemoteOrderFields.ClientProjectRefNo].FieldValueTrimmed);
            externalOrder.ClientProjectName = this[RemoteOrderFields.ClientProjectName].FieldValueTrimmed;
            externalOrder.ClientProjectAddress1 = this[RemoteOrderFields.ClientProjectAddress1].FieldValueTrimmed;
            externalOrder.ClientProjectPostNo = this[RemoteOrderFields.ClientProjectPostNo].FieldValueTrimmed;
            // Product
            if (ROLibrary.NumericValue(this[RemoteOrderFields.ProductRefNo].FieldValueTrimmed) != 0)
                externalOrder.ProductRefNo = Convert.ToInt32(this[RemoteOrderFields.ProductRefNo].FieldValueTrimmed);
            externalOrder.ProductName = this[RemoteOrderFields.ProductName].FieldValueTrimmed;
            // Extra
            externalOrder.GroupOrderComments = m_WSCompany;
            externalOrder.Write();
        }
        /// <summary>
        /// Overrides the base step with nothing, so imported vehicle fields are not processed into
        /// a vehicle record by this class.
        /// </summary>
        protected override void ProcessVehicle()
        {
        }

        /// <summary>
        /// After the base class handles the client, an existing client whose post code record is
        /// new gets Address2 set to post number and post office joined by a space, e.g. "1234 B",
        /// and is saved. Exceptions from this extra step are swallowed so it does not stop the
        /// import; the base call runs outside the try.
        /// </summary>
        protected override void ProcessClient()
        {
            base.ProcessClient();
            try
            {
                if (Order.Client.PostCode.IsNew && !Order.Client.IsNew &&
                    !String.IsNullOrEmpty(this[RemoteOrderFields.ClientPostNo].FieldValueTrimmed))
                {
                    Order.Client.Address2 = this[RemoteOrderFields.ClientPostNo].FieldValueTrimmed + " " +
                        this[RemoteOrderFields.ClientPostOffice].FieldValueTrimmed;
                    Order.Client.Write();
                }
            }
            catch { }
        }

        /// <summary>
        /// Copies the CountyNo field into the order and, when it parses as a long, takes the first
        /// non-deleted post code with that county number; the parsed number, not the raw text, is
        /// put into the query. For orders that are not transportation orders, with a known client
        /// and a positive project reference, the order number is saved as the project's order text,
        /// which BuildOutput and EndWeighing later use to treat the order as a customer order.
        /// </summary>
        protected override void ProcessOtherInputFields(TelreTia.Common.BusinessObjects.Order order)
        {
            if (!String.IsNullOrEmpty(this[RemoteOrderFields.CountyNo].FieldValueTrimmed))
            {
                Order.CountyNo = this[RemoteOrderFields.CountyNo].FieldValueTrimmed;
                long countyNo;
                if (long.TryParse(Order.CountyNo, out countyNo))
                {
                    GenericCollection thePostCodes = new GenericCollection("PostCodes");
                    thePostCodes.Criteria = "RecordDeleted = 0 AND CountyNo = " + countyNo;
                    thePostCodes.ReadCollection();
                    if (thePostCodes.Count > 0)
                        Order.PostCode = thePostCodes[0] as TelreTia.Common.BusinessObjects.PostCode;
                }
            }
            try
            {
                // Any failure while saving the project is ignored, leaving the order text
                // unchanged.
                if (m_LastCommand.ToLower() != "transportationorder" && !Order.Client.IsNew && ROLibrary.NumericValue(this[RemoteOrderFields.ClientProjectRefNo].FieldValueTrimmed) > 0)
                {
                    Order.Project.OrderTxt = this[RemoteOrderFields.OrderNo].FieldValueTrimmed;
                    Order.Project.Write();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sends all the orders that are completed but for some reason not yet exported.
        /// </summary>
        private void SendCompletedAndNotExported()
        {
            try
            {
                // Re-runs EndWeighing for every non-deleted order whose external order has
                // Processed = 2; EndWeighing skips lines already stamped, so only unsent lines go
                // out. The first exception ends the loop and is swallowed.
                GenericCollection orders = new GenericCollection("Orders");
                orders.Criteria = "RecordDeleted = 0 AND ExternalOrderID IN (SELECT ID FROM ExternalOrders WHERE RecordDeleted = 0 AND Processed = 2)";
                orders.ReadCollection();
                foreach (TelreTia.Common.BusinessObjects.Order order in orders)
                    EndWeighing(order);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Queries the Overfort field for one transport order number and maps the first reply row:
        /// "NEI" gives "0", "JA" gives "1", any other text or an empty reply gives "2". A failed
        /// call is logged at Complete or Minimal level and returns "0".
        /// </summary>
        public string GetOrderStatus(string orderNo)
        {
            m_AxaptaClient = new WSLibrary();
            m_AxaptaClient.Initialize(m_WSAddress);
            string sOrderData = string.Empty;
            string sData = "#TABLE#Trc_ContainerVekt";
            sData += "#FIELD#Overfort";
            sData += "#RANGE#TransportOrdreNr#" + orderNo;
            sData += "#";
            try
            {
                string sResult = m_AxaptaClient.GetData(m_WSUserName, m_WSUserType, m_WSPassword, m_WSCompany, sData);
                if (sResult.Length > 0)
                {
                    // The reply is trimmed before splitting on newlines, so surrounding whitespace
                    // does not affect the first row compared below.
                    string[] sRows = sResult.Trim().Split('\n');
                    if (sRows[0].ToUpper() == "NEI")
                        sOrderData = "0";
                    else if (sRows[0].ToUpper() == "JA")
                        sOrderData = "1";
                    else
                        sOrderData = "2";
                }
                else
                    sOrderData = "2"; // Not Found
            }
            catch (Exception err)
            {
                sOrderData = "0";
                if (m_LogType == TelreTia.Common.BusinessObjects.LogType.Complete || m_LogType == TelreTia.Common.BusinessObjects.LogType.Minimal)
                    ManagerLibrary.LogEventIntoDatabase(System.Diagnostics.EventLogEntryType.Error, "Axapta",
                        "<Web service answer :  GetOrderStatus> " + err.Message, String.Empty, null, null, string.Empty);
            }
            return sOrderData;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Exposes the configured company, the value written into GroupOrderComments of every
        /// imported order.
        /// </summary>
        public string WSCompany
        {
            get { return m_WSCompany; }
        }
        #endregion
    }
}
