using System;
using System.Diagnostics;
using System.Collections;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading;
using TelreTia.Common.DBEngine;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.AppManagement;
using System.ServiceModel;
using Tamir.SharpSsh;
using TelreTia.Common.AxaptaWSClient;

namespace TelreTia.Common.RemoteOrders
{
    /// <summary>
    /// Summary description for RemoteOrderAxapta.
    /// </summary>
    public class RemoteOrderAxaptaInAxaptaOutV2 : RemoteOrder
    {
        /// <summary>
        /// Axapta web service client.
        /// </summary>
        WSLibrary m_AxaptaClient;
        /// <summary>
        /// Axapta web service address.
        /// </summary>
        string m_WSAddress;
        /// <summary>
        /// Axatpa webservice user name.
        /// </summary>
        string m_WSUserName;
        /// <summary>
        /// Axatpa webservice password.
        /// </summary>
        string m_WSPassword;
        /// <summary>
        /// Axatpa webservice user type.
        /// </summary>
        string m_WSUserType;
        /// <summary>
        /// Axatpa webservice company.
        /// </summary>
        string m_WSCompany;
        /// <summary>
        /// Axapta output queue.
        /// </summary>
        Queue m_AxaptaOutput;
        /// <summary>
        /// No save directly flag.
        /// </summary>
        bool m_WSNoSaveDirectly = false;
        /// <summary>
        /// External log type flag.
        /// </summary>
        LogType m_LogType = LogType.ErrorOnly;
        /// <summary>
        /// Lock that lets only one pass over not exported orders run at a time.
        /// </summary>
        private static readonly object m_SendLock = new object();

        /// <summary>
        /// Initializes a new instance of the RemoteOrderAxapta class.
        /// </summary>
        /// <param name="department">Current Department.</param>
        /// <param name="importLocally">Local Import Flag.</param>
        public RemoteOrderAxaptaInAxaptaOutV2(Department department, bool importLocally) : base(department, importLocally)
        {
            //Set Default value to some fields
            this.RemoteOrderUnit = new Unit();
            // Unit 1 is read as the remote order unit. Its name, uppercased, is what is sent as
            // MeasurementUnit.
            this.RemoteOrderUnit.Read(1); //Kg
            // This format is applied to weights and quantities in the export. It pads the integer
            // part to at least two digits and always writes two decimals.
            this.WeightsFormat = "00.00";
            //Read web service configuration
            ReadWebServiceParameters(department);
            //Init Output queue
            this.m_AxaptaOutput = new Queue();
        }

        /// <summary>
        /// Get web service parameters from system setting table in database.
        /// </summary>
        /// <param name="department">Department need to get parameters of.</param>
        private void ReadWebServiceParameters(Department department)
        {
            #region Read WSParameters
            int depId = department.ID;
            this.m_WSAddress = Engine.GetDBSettings(depId, "WSUrl", "www");
            this.m_WSUserName = Engine.GetDBSettings(depId, "WSLogin", "tot");
            this.m_WSPassword = Engine.GetDBSettings(depId, "WSPassword", "test");
            this.m_WSUserType = Engine.GetDBSettings(depId, "WSUserType", "user");
            this.m_WSCompany = Engine.GetDBSettings(depId, "WSCompany", "ts2");
            // Only the exact text "YES" turns off direct saving. Any other value keeps it on.
            this.m_WSNoSaveDirectly = Engine.GetDBSettings(depId, "WSNoSaveDirectly", "NO") == "YES";
            // The log type must be stored as a number, because non-numeric text makes
            // Convert.ToInt32 throw and stops construction.
            this.m_LogType = (LogType)Convert.ToInt32(Engine.GetDBSettings(depId, "LogType", "1"));
            #endregion
        }

        /// <summary>
        /// Check customer credit status, is the customer able to order
        /// </summary>
        /// <returns>True if customer is credit OK. False if customer is not credit OK</returns>
        public override bool ClientCreditOK(Order order)
        {
            // A fresh client is created for every call, so no connection state carries over
            // between calls.
            this.m_AxaptaClient = new WSLibrary();
            this.m_AxaptaClient.Initialize(this.m_WSAddress);

            try
            {
                if (this.m_LogType == LogType.FullLog)
                    ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.SuccessAudit, "Axapta", "<Web service output :  CustomerCredit> " + order.Client.RefNo.ToString(), string.Empty, order.Department, order, string.Empty);
                string strAnswer = this.m_AxaptaClient.CustomerCredit(this.m_WSUserName, this.m_WSUserType, this.m_WSPassword, this.m_WSCompany, order.Client.RefNo.ToString());
                if (this.m_LogType == LogType.FullLog)
                    ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.SuccessAudit, "Axapta", "<Web service answer :  CustomerCredit> " + strAnswer, string.Empty, order.Department, order, string.Empty);
                // This test must stay ahead of the general "error" test below, because an answer
                // containing "error 13" also contains "error" and would otherwise throw instead of
                // allowing the weighing.
                if (strAnswer.IndexOf("error 13") >= 0)
                {
                    return true;
                }

                // Any other answer that contains "error" or "Feil!" is treated as a service
                // failure and thrown, which the catch below logs and rethrows.
                if (strAnswer.IndexOf("error") >= 0 || strAnswer.IndexOf("Feil!") >= 0)
                {
                    throw new Exception(strAnswer);
                }
                else if (strAnswer.Trim().Length == 0)
                {
                    // An empty or whitespace-only answer means no credit data was returned, and
                    // the weighing is allowed.
                    return true;
                }

                //customercredit field names:
                //CustId, CreditLimit, CreditBalance, AccountBalance, Nevner, KreditAktiv, Disp_nevner(noe greier for å gi tilgang til kredittmax)

                string[] subStr = strAnswer.Split('\t');

                // Both limits start at zero so that a missing or unparsable column leaves them at
                // zero, which the check below treats as "no limit given" and allows.
                decimal dciCreditLimit = decimal.Zero;
                decimal dciOwnLimit = decimal.Zero;

                try
                {
                    // The answer is tab-separated. Column 1 is read as the credit limit and column
                    // 5 as the own limit. Commas become dots first, so "1500,50" is parsed as
                    // 1500.50.
                    dciCreditLimit = decimal.Parse(subStr[1].Replace(",", "."), CultureInfo.InvariantCulture);
                    dciOwnLimit    = decimal.Parse(subStr[5].Replace(",", "."), CultureInfo.InvariantCulture);
                }
                catch
                {

                }

                // A zero credit limit, whether sent as zero or left at zero because parsing
                // failed, always allows the weighing.
                if (dciCreditLimit == decimal.Zero)
                {
                    //No credit limit or anything given. Allowed to weigh even if client credit is zero
                    return true;
                }

                //If Order type is credit and client credit is activated
                if (subStr[3] == "Ja" && dciCreditLimit > decimal.Zero && dciOwnLimit > decimal.Zero && dciCreditLimit > dciOwnLimit)
                {
                    // Refusal happens only when column 3 is exactly "Ja", both limits are positive
                    // and the credit limit exceeds the own limit. For example, 10000 against 2500
                    // refuses, while 2500 against 10000 allows.
                    return false;
                }
            }
            catch (Exception exc)
            {
                // Errors are logged when the log type is either FullLog or ErrorOnly, then
                // rethrown with the same message and the original as inner exception, so callers
                // see a failed credit check rather than a refusal.
                if (this.m_LogType == LogType.FullLog || this.m_LogType == LogType.ErrorOnly)
                    ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Axapta", "<Web service answer :  Axapta error> " + exc.ToString(), string.Empty, order.Department, order, string.Empty);
                throw new Exception(exc.Message, exc);
            }

            // Every answer not caught by the checks above allows the weighing.
            return true;
        }

        #region Build Output Functions
        /// <summary>
        /// Build one line output for writing down externally.
        /// </summary>
        /// <param name="order">Weighing being exported</param>
        /// <returns>string ready for export</returns>
        private string BuildOutput(Order order)
        {
            //Must be present in all output.
            String output = "#CUSTOMER#VERSION_002#";
            // Fields are separated by '#', and their position is the format, so fields must never
            // be reordered, added or removed in the middle. The two empty fields after the
            // department name keep that positional layout.
            output += order.Department.Name + "#";
            output += "#"; //since v002 included, but no data in use
            output += "#"; //since v002 included, but no data in use

            //For all
            output += this[RemoteOrderFields.ClientRefNo].FieldValueTrimmed + "#";
            output += this[RemoteOrderFields.ClientName].FieldValueTrimmed + "#";
            // The two address lines are joined by "\r\n" inside one field, and the second line is
            // added only when it is not empty.
            output += this[RemoteOrderFields.ClientAddress1].FieldValueTrimmed + (this[RemoteOrderFields.ClientAddress2].FieldValueTrimmed.Length > 0 ? "\r\n" + this[RemoteOrderFields.ClientAddress2].FieldValueTrimmed : string.Empty) + "#"; //The two fields may be united. Separated with "\r\n" which is 0Dh 0Ah in hex.
            output += this[RemoteOrderFields.ClientPostNo].FieldValueTrimmed + "#";
            output += this[RemoteOrderFields.ClientPostOffice].FieldValueTrimmed + "#";
            output += this[RemoteOrderFields.ClientOrgNo].FieldValueTrimmed + "#";
            output += this[RemoteOrderFields.ClientBetBet].FieldValueTrimmed + "#";
            output += this[RemoteOrderFields.ClientProjectRefNo].FieldValueTrimmed + "#";
            output += this[RemoteOrderFields.CountyNo].FieldValueTrimmed + "#";
            output += this[RemoteOrderFields.Payment].FieldValueTrimmed + "#";
            output += this[RemoteOrderFields.VehicleRegNo].FieldValueTrimmed + "#";
            output += this[RemoteOrderFields.VehicleRefNo].FieldValueTrimmed + "#";
            output += this[RemoteOrderFields.WeighingID].FieldValueTrimmed + "#";
            output += this[RemoteOrderFields.ProductRefNo].FieldValueTrimmed + "#";
            output += this[RemoteOrderFields.ProductName].FieldValueTrimmed + "#";
            output += this[RemoteOrderFields.MeasurementUnit].FieldValueTrimmed + "#";
            // NetWeight is written twice, once after MeasurementUnit and again after WeightOut.
            // Both positions carry the same value.
            output += this[RemoteOrderFields.NetWeight].FieldValueTrimmed + "#";
            output += this[RemoteOrderFields.DateIn].FieldValueTrimmed + "#";
            output += this[RemoteOrderFields.TimeIn].FieldValueTrimmed + "#";
            output += this[RemoteOrderFields.WeightIn].FieldValueTrimmed + "#";
            output += this[RemoteOrderFields.DateOut].FieldValueTrimmed + "#";
            output += this[RemoteOrderFields.TimeOut].FieldValueTrimmed + "#";
            output += this[RemoteOrderFields.WeightOut].FieldValueTrimmed + "#";
            output += this[RemoteOrderFields.NetWeight].FieldValueTrimmed + "#";
            output += this[RemoteOrderFields.Notes].FieldValueTrimmed + "#";
            output += this[RemoteOrderFields.InvoiceNotes].FieldValueTrimmed + "#";
            output += this[RemoteOrderFields.LineNo].FieldValueTrimmed + "#";
            output += this[RemoteOrderFields.ClientProjectCode].FieldValueTrimmed + "#";
            output += this[RemoteOrderFields.Driver].FieldValueTrimmed + "#";
            output += this[RemoteOrderFields.ClientProjectName].FieldValueTrimmed + "#";
            output += this[RemoteOrderFields.ClientProjectAddress1].FieldValueTrimmed + (this[RemoteOrderFields.ClientProjectAddress2].FieldValueTrimmed.Length > 0 ? "\r\n" + this[RemoteOrderFields.ClientProjectAddress2].FieldValueTrimmed : string.Empty) + "#"; //The two fields may be united. Separated with "\r\n" which is 0Dh 0Ah in hex.
            output += this[RemoteOrderFields.ClientProjectPostNo].FieldValueTrimmed + "#";
            output += this[RemoteOrderFields.ClientProjectPostOffice].FieldValueTrimmed + "#";
            output += this[RemoteOrderFields.ProductUnitPrice].FieldValueTrimmed + "#";
            output += this[RemoteOrderFields.DiscountValue].FieldValueTrimmed + "#";
            output += this[RemoteOrderFields.DiscountPercent].FieldValueTrimmed + "#";
            output += this[RemoteOrderFields.TotalValue].FieldValueTrimmed + "#";
            output += this[RemoteOrderFields.TransporterValue].FieldValueTrimmed + "#";
            output += this[RemoteOrderFields.AdministrativePercent].FieldValueTrimmed + "#";
            output += this[RemoteOrderFields.AddProduct].FieldValueTrimmed + "#";
            output += this[RemoteOrderFields.IncludeProduct].FieldValueTrimmed + "#";
            output += this[RemoteOrderFields.ProductGroup].FieldValueTrimmed + "#";

            return output;
        }

        /// <summary>
        /// Refresh products name for particuler product reference number.
        /// </summary>
        /// <param name="prodRefNo">Product reference number to refresh product name for.</param>
        private string GetProductName(string prodRefNo)
        {
            //Init Axapta Webservice
            this.m_AxaptaClient = new WSLibrary();
            this.m_AxaptaClient.Initialize(this.m_WSAddress);
            string answer = string.Empty;
            //Build input package
            //#TABLE#InventTable#FIELD#ItemName#RANGE#ItemId# + "190101" + "#"
            string input = "#TABLE#InventTable";
            // The request is a '#'-delimited query that names a table, a field and a range on
            // ItemId.
            input += "#FIELD#ItemName";
            input += "#RANGE#ItemId#" + prodRefNo;
            input += "#";
            try
            {
                //Submit line
                string strAns = this.m_AxaptaClient.GetData(this.m_WSUserName, this.m_WSUserType, this.m_WSPassword, this.m_WSCompany, input);
                //Clean the answer from tabs
                answer = strAns.Substring(0, strAns.Length - 1);
            }
            catch (Exception exc)
            {
                if (this.m_LogType == LogType.FullLog || this.m_LogType == LogType.ErrorOnly)
                    ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Axapta", "<Web service answer :  GetProductName> " + exc.Message, string.Empty, null, null, string.Empty);
            }

            return answer;
        }

        /// <summary>
        /// Refresh product group for particuler product reference number.
        /// </summary>
        /// <param name="prodRefNo">Product reference number to refresh product group for.</param>
        private string GetProductGroup(string prodRefNo)
        {
            //Init Axapta Webservice
            this.m_AxaptaClient = new WSLibrary();
            this.m_AxaptaClient.Initialize(this.m_WSAddress);
            string answer = string.Empty;
            //Build input package
            string input = "#TABLE#Trc_ContainerAvfallsKodeVare";
            // This query sorts by KodeTypeVareNr and filters on KodeType "NS" and the product's
            // VareNr, returning KodeAvfall.
            input += "#SORTINDEX#KodeTypeVareNr";
            input += "#FIELD#KodeAvfall";
            input += "#RANGE#KodeType#NS";
            input += "#RANGE#VareNr#" + prodRefNo;
            input += "#";
            try
            {
                //Submit line
                string strAns = this.m_AxaptaClient.GetData(this.m_WSUserName, this.m_WSUserType, this.m_WSPassword, this.m_WSCompany, input);
                //Clean the answer from tabs
                answer = strAns.Substring(0, strAns.Length - 1);
            }
            catch (Exception exc)
            {
                if (this.m_LogType == LogType.FullLog || this.m_LogType == LogType.ErrorOnly)
                   ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Axapta", "<Web service answer :  GetProductGroup> " + exc.Message, string.Empty, null, null, string.Empty);
            }

            return answer;
        }

        /// <summary>
        /// Gets substring from given string    s by definding searchFrom and searchTo strings.
        /// </summary>
        /// <param name="stringToSearch">String to make search in.</param>
        /// <param name="searchFrom">Starting searching string.</param>
        /// <param name="searchTo">Ending of searching string. Can be string.Empty which will mean end of string provided.</param>
        private string GetSubData(string stringToSearch, string searchFrom, string searchTo)
        {
            try
            {
                // Everything is lowercased before searching, so the search is case-insensitive and
                // the returned text is always lowercase, including customer names and addresses
                // taken from it.
                stringToSearch = stringToSearch.ToLower();
                searchFrom = searchFrom.ToLower();
                searchTo = searchTo.ToLower();
                int posFrom = stringToSearch.IndexOf(searchFrom);
                // An empty searchTo means "up to the end of the string". For
                // "a\tcusttable\tx\ty\ttra_custtable" with searchFrom "custtable" and searchTo
                // "tra_custtable", the result is "x\ty\t" once the leading tab is removed.
                int posTo = searchTo != string.Empty ? stringToSearch.IndexOf(searchTo) : stringToSearch.Length;
                // The first occurrence of each marker is used. Only leading tabs are removed, so a
                // trailing tab leaves an empty last element after Split.
                return stringToSearch.Substring(posFrom + searchFrom.Length, posTo - posFrom - searchFrom.Length).TrimStart('\t');
            }
            catch
            {
                // Any failure, such as a negative length when the end marker comes before the
                // start marker, yields an empty string, which callers then reject as too few
                // fields.
                return string.Empty;
            }
        }
        #endregion

        #region Override Methods
        /// <summary>
        /// Read all remote orders for current department
        /// </summary>
        public override void ReadRemoteOrders()
        {
            //Output is from weightingmachine to erp onyl
        }
        #endregion

        #region Abstract Override Methods
        /// <summary>
        /// Build fields of external order table. 
        /// </summary>
        protected override void BuildFields()
        {
            // The order and widths in this queue define the field layout. LineNo and
            // ClientProjectName are queued twice, with different widths.
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.OrderNo, 10, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.LineNo, 7, PadDirection.PadLeft, '0'));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientRefNo, 15, PadDirection.PadLeft));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientName, 45, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientAddress1, 45, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientAddress2, 45, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientPostNo, 20, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientPostOffice, 45, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientPhone, 20, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientFax, 20, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientEmail, 30, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientWWW, 50, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientBetBet, 15, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientOrgNo, 15, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ProductRefNo, 30, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ProductName, 45, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.MeasurementUnit, 6, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ProductGroup, 10, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.DeliveryDate, 6, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ExportDate, 6, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.NetWeight, 22, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.VehicleRegNo, 10, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.WeighingID, 10, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectName, 30, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.CountyNo, 10, PadDirection.PadRight));
            // Payment is a single character, and the code fills it with "J" or "N".
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.Payment, 1, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.VehicleRefNo, 15, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectRefNo, 30, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.Notes, 255, PadDirection.PadRight));

            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.DateIn, 6, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.TimeIn, 5, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.WeightIn, 22, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.DateOut, 6, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.TimeOut, 5, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.WeightOut, 22, PadDirection.PadRight));
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.InvoiceNotes, 100, PadDirection.PadRight));

            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.LineNo, 10, PadDirection.PadRight)); //new since 2.22
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectCode, 10, PadDirection.PadRight)); //new since 2.22
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.Driver, 10, PadDirection.PadRight)); //new since 2.22
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectName, 50, PadDirection.PadRight)); //new since 2.22
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectAddress1, 30, PadDirection.PadRight)); //new since 2.22
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectAddress2, 30, PadDirection.PadRight)); //new since 2.22
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectPostNo, 10, PadDirection.PadRight)); //new since 2.22
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectPostOffice, 50, PadDirection.PadRight)); //new since 2.22
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ProductUnitPrice, 22, PadDirection.PadRight)); //new since 2.22
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.DiscountValue, 22, PadDirection.PadRight)); //new since 2.22
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.DiscountPercent, 22, PadDirection.PadRight)); //new since 2.22
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.TotalValue, 22, PadDirection.PadRight)); //new since 2.22
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.TransporterValue, 22, PadDirection.PadRight)); //new since 2.22
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.AdministrativePercent, 22, PadDirection.PadRight)); //new since 2.22
            // IncludeProduct and AddProduct take one character each, filled with "1" or "0".
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.IncludeProduct, 1, PadDirection.PadRight)); //new since 2.22
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.AddProduct, 1, PadDirection.PadRight)); //new since 2.22

            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.WeighingNo, 10, PadDirection.PadRight)); //new since 3.03

        }

        /// <summary>
        /// Process input fields. Updates the current fields list with appropriate data.
        /// </summary>
        protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            //Appropriate status, info for stamp order with and current order number passed as paremetr.
            //Here how order number is being updated with order no from external source.
            GenericCollection gnc = new GenericCollection(typeof(ExternalOrder).Name + "s");
            // Only unprocessed new records with RecordInfo "1" are picked. Quotes in the order
            // number are doubled so the value stays inside the SQL literal, and a null number
            // searches for an empty one.
            gnc.Criteria = "Processed < 2 AND RecordDeleted = 0 AND OrderNo = '" + (remoteOrderNumber ?? string.Empty).Replace("'", "''") + "' AND RecordStatus = 'N' AND RecordInfo = '1'";
            gnc.ReadCollection();
            ExternalOrder recordToProcess = null;
            // When several records match, the first one returned is used. When none match, null is
            // returned and no fields are changed.
            if (gnc.Count > 0)
                recordToProcess = gnc[0] as ExternalOrder;
            else
                return null;
            //Update current values
            this[RemoteOrderFields.RecordStatus].FieldValue = recordToProcess.RecordStatus;
            this[RemoteOrderFields.RecordInfo].FieldValue = recordToProcess.RecordInfo;
            this[RemoteOrderFields.OrderComments].FieldValue = recordToProcess.OrderComments;
            this[RemoteOrderFields.OrderNo].FieldValue = recordToProcess.OrderNo;
            this[RemoteOrderFields.ClientRefNo].FieldValue = recordToProcess.ClientRefNo.ToString();
            this[RemoteOrderFields.ClientName].FieldValue =	recordToProcess.ClientName;
            this[RemoteOrderFields.ClientAddress1].FieldValue =	recordToProcess.ClientAddress1;
            this[RemoteOrderFields.ClientAddress2].FieldValue =	recordToProcess.ClientAddress2;
            this[RemoteOrderFields.ClientPostNo].FieldValue = recordToProcess.ClientPostNo;
            this[RemoteOrderFields.ClientPostOffice].FieldValue = recordToProcess.ClientPostOffice;
            this[RemoteOrderFields.ClientPhone].FieldValue = recordToProcess.ClientPhone;
            this[RemoteOrderFields.ClientFax].FieldValue = recordToProcess.ClientFax;
            this[RemoteOrderFields.ProductRefNo].FieldValue = recordToProcess.ProductRefNo.ToString();
            this[RemoteOrderFields.ProductName].FieldValue = recordToProcess.ProductName.ToString();
            this[RemoteOrderFields.DeliveryDate].FieldValue = recordToProcess.DeliveryDate.ToString();
            this[RemoteOrderFields.VehicleRefNo].FieldValue = recordToProcess.VehicleRefNo.ToString();
            this[RemoteOrderFields.VehicleRegNo].FieldValue = recordToProcess.VehicleRegNo.ToString();
            // A project reference of zero or less is left out, so the field keeps its previous
            // value.
            if (recordToProcess.ClientProjectRefNo > 0)
                this[RemoteOrderFields.ClientProjectRefNo].FieldValue = recordToProcess.ClientProjectRefNo.ToString();


            //Update Order Processed status
            recordToProcess.Processed = ProcessStates.InProcess;
            //Write imported to external system about the fact that we validated order and imported it
            recordToProcess.Write();

            return recordToProcess;
        }

        /// <summary>
        /// Process vehicle fields and create appropriate vehicles.
        /// </summary>
        protected override void ProcessVehicle()
        {
            //Output is from weightingmachine to erp onyl
        }

        /// <summary>
        /// Process output. Updates data structures with appropriate information.
        /// </summary>
        protected override void ProcessOutput()
        {
            //Output is from weightingmachine to erp onyl
        }

        /// <summary>
        /// Process output. Updates data structures with appropriate information.
        /// </summary>
        private void ProcessOutput(Order order)
        {
            int lineNo = 1;

            foreach (OrderLine ol in order.Lines)
            {
                //kundenummer, kundenavn, adr1, adr2, postnr, poststed, orgnr
                this[RemoteOrderFields.ClientRefNo].FieldValue = order.Client.RefNo.ToString();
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
                this[RemoteOrderFields.ProductRefNo].FieldValue = ol.Product.RefNo.ToString();
                this[RemoteOrderFields.ProductName].FieldValue = ol.Product.Name;
                this[RemoteOrderFields.MeasurementUnit].FieldValue = this.RemoteOrderUnit.Name.ToUpper();
                this[RemoteOrderFields.ProductGroup].FieldValue = ol.Product.ProductGroup.RefNo.ToString();
                this[RemoteOrderFields.DeliveryDate].FieldValue = DateTime.Now.ToString("yyMMdd");
                this[RemoteOrderFields.ExportDate].FieldValue = DateTime.Now.ToString("yyMMdd");
                // The quantity is M3stk when it is positive and the net weight otherwise. When
                // order.DFD is set the value is negated. With WeightsFormat "00.00", a net of
                // 1250.5 gives "1250.50", or "-1250.50" when DFD is set. Commas are replaced so
                // the decimal separator is always a dot.
                this[RemoteOrderFields.NetWeight].FieldValue = ol.M3stk > decimal.Zero ? (ol.M3stk * (order.DFD ? -1 : 1)).ToString(this.WeightsFormat).Replace(",", ".") : (ol.Net * (order.DFD ? -1 : 1)).ToString(this.WeightsFormat).Replace(",", ".");
                this[RemoteOrderFields.VehicleRegNo].FieldValue = order.Vehicle.RegNo;
                this[RemoteOrderFields.WeighingID].FieldValue = order.ID.ToString();
                this[RemoteOrderFields.ClientProjectName].FieldValue = order.Project.Name;
                this[RemoteOrderFields.CountyNo].FieldValue = order.CountyNo;
                this[RemoteOrderFields.Payment].FieldValue = order.Payment ? "J" : "N";
                this[RemoteOrderFields.VehicleRefNo].FieldValue = Convert.ToString(order.Vehicle.RefNo);
                this[RemoteOrderFields.ClientProjectRefNo].FieldValue = Convert.ToString(order.Project.RefNo);
                this[RemoteOrderFields.Notes].FieldValue = order.Notes;
                this[RemoteOrderFields.DateIn].FieldValue = order.S1_Datetime.ToString("yyMMdd");
                this[RemoteOrderFields.TimeIn].FieldValue = order.S1_Datetime.ToString("HH:mm");
                this[RemoteOrderFields.WeightIn].FieldValue = ol.S1_Weight.ToString(this.WeightsFormat).Replace(",", ".");
                this[RemoteOrderFields.DateOut].FieldValue = order.S2_Datetime.ToString("yyMMdd");
                this[RemoteOrderFields.TimeOut].FieldValue = order.S2_Datetime.ToString("HH:mm");
                this[RemoteOrderFields.WeightOut].FieldValue = ol.S2_Weight.ToString(this.WeightsFormat).Replace(",", ".");
                this[RemoteOrderFields.InvoiceNotes].FieldValue = order.OrderTxt;

                // Line numbers start at 1 and follow the order of order.Lines, which is also the
                // order of the queued output lines.
                this[RemoteOrderFields.LineNo].FieldValue = lineNo.ToString(); //Order line number
                this[RemoteOrderFields.ClientProjectCode].FieldValue = string.Empty;
                this[RemoteOrderFields.Driver].FieldValue = string.Empty; //Driver information
                this[RemoteOrderFields.ClientProjectName].FieldValue = order.Project.Name; //clientProject name
                this[RemoteOrderFields.ClientProjectAddress1].FieldValue = order.Project.Address1; //clientProject address 1
                this[RemoteOrderFields.ClientProjectAddress2].FieldValue = order.Project.Address2; //clientProject address 2
                this[RemoteOrderFields.ClientProjectPostNo].FieldValue = order.Project.PostCode.Code;
                this[RemoteOrderFields.ClientProjectPostOffice].FieldValue = order.Project.PostOffice;
                this[RemoteOrderFields.ProductUnitPrice].FieldValue = ol.ProdUnitPrice.ToString("#0.00").Replace(",", ".");
                // Only one of the two discount fields carries a value. A percent discount goes to
                // DiscountPercent and any other type goes to DiscountValue, and the unused one is
                // sent as zero.
                this[RemoteOrderFields.DiscountValue].FieldValue = (ol.DiscountType != DiscountType.Percent ? ol.DiscountValue : decimal.Zero).ToString("00.00").Replace(",", ".");
                this[RemoteOrderFields.DiscountPercent].FieldValue = Convert.ToString(ol.DiscountType == DiscountType.Percent ? ol.DiscountValue : decimal.Zero).Replace(",", ".");
                // The total follows the same DFD sign rule as the quantity, so quantity and amount
                // always carry the same sign.
                this[RemoteOrderFields.TotalValue].FieldValue = (ol.BaseAmount * (order.DFD ? -1 : 1)).ToString("00.00").Replace(",", ".");
                this[RemoteOrderFields.TransporterValue].FieldValue = ol.CostPrice.ToString("00.00").Replace(",", ".");
                this[RemoteOrderFields.AdministrativePercent].FieldValue = string.Empty;
                this[RemoteOrderFields.AddProduct].FieldValue = ol.AddProduct ? "1" : "0";
                this[RemoteOrderFields.IncludeProduct].FieldValue = ol.IncludeProduct ? "1" : "0";
                this[RemoteOrderFields.WeighingNo].FieldValue = order.DepRunningNo.ToString();
                // One output string is queued per order line. EndWeighing relies on queue position
                // i matching order.Lines[i].
                this.m_AxaptaOutput.Enqueue(BuildOutput(order));
                lineNo++;
            }
        }

        /// <summary>
        /// Actually release object for garbage collection
        /// </summary>
        public override void Dispose()
        {
        }
        #endregion

        [MethodImpl(MethodImplOptions.Synchronized)]
        public override bool EndWeighing(Order order)
        {
            // When direct saving is switched off, nothing is sent and no status changes, yet the
            // weighing is still reported as ended.
            if (this.m_WSNoSaveDirectly)
            {
                return true;
            }

            //Clear prev queue
            this.m_AxaptaOutput = new Queue();
            //Process output from remote order
            ProcessOutput(order);
            //Internal order made from external order. Update it's status
            if (!order.ExternalOrder.IsNew)
            {
                // The external order is marked Exported before anything is sent. If sending fails,
                // it keeps that status, and SendCompletedAndNotExported later selects orders with
                // Processed = 2 for another attempt.
                order.ExternalOrder.Processed = ProcessStates.Exported;
                order.ExternalOrder.Write();
            }

            try
            {
                int i = 0;
                // A new client is created for each line. The first line the service rejects stops
                // the loop, so lines sent before it keep their ExportedID and the remaining lines
                // are not sent; a later attempt sends only the lines without an ExportedID.
                foreach (string strLine in this.m_AxaptaOutput)
                {
                    if (order.Lines[i].ExportedID > DateTime.MinValue)
                    {
                        i++;
                        continue;
                    }
                    //Init Axapta Webservice
                    this.m_AxaptaClient = new WSLibrary();
                    this.m_AxaptaClient.Initialize(this.m_WSAddress);
                    if (this.m_LogType == LogType.FullLog)
                        ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.SuccessAudit, "Axapta", "<Web service output :  CreateWeight> ", strLine, order.Department, order, string.Empty);
                    string strAnswer = this.m_AxaptaClient.CreateWeight(this.m_WSUserName, this.m_WSUserType, this.m_WSPassword, this.m_WSCompany, strLine);
                    // The answer is only scanned for "error" or "Feil!". Any other text counts as
                    // success and stamps the line with the current time.
                    if (strAnswer.IndexOf("error") >= 0 || strAnswer.IndexOf("Feil!") >= 0)
                    {
                        throw new Exception(strAnswer);
                    }
                    order.Lines[i].ExportedID = DateTime.Now;
                    order.Lines[i].Write();
                    if (this.m_LogType == LogType.FullLog)
                        ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.SuccessAudit, "Axapta", "<Web service answer :  CreateWeight> " + strAnswer, string.Empty, order.Department, order, string.Empty);
                    
                    i++;
                }
            }
            catch (Exception exc)
            {
                if (this.m_LogType == LogType.FullLog || this.m_LogType == LogType.ErrorOnly)
                   ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Axapta", "<Web service answer :  Axapta error> " + exc.ToString(), "Weighing " + order.DepRunningNo.ToString() + " was not exported!", order.Department, order, string.Empty);
                // The rethrown message names the department running number, so the operator can
                // tell which weighing failed to export.
                throw new Exception(exc.Message + "\r\nWeighing " + order.DepRunningNo.ToString() + " was not exported!", exc);
            }
            
            //Internal order made from external order. Update it's status
            if (!order.ExternalOrder.IsNew)
            {
                // AllConfirmed is written only after every line has been accepted.
                order.ExternalOrder.Processed = ProcessStates.AllConfirmed;
                order.ExternalOrder.Write();
            }

            return true;
        }

        /// <summary>
        /// Read remote order
        /// </summary>
        /// <returns>True if given remote order can be read and processed. False if not.</returns>
        public override bool CheckRemoteOrder(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            //Init Axapta Webservice
            this.m_AxaptaClient = new WSLibrary();
            this.m_AxaptaClient.Initialize(this.m_WSAddress);
            string strAnswer = string.Empty;

            try
            {
                if (this.m_LogType == LogType.FullLog)
                    ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.SuccessAudit, "Axapta", "<Web service output :  TransportationOrder> " + remoteOrderNumber, string.Empty, null, null, string.Empty);

                // A failure of the transportation-order call is swallowed unless its message
                // contains "Axapta error". The empty answer that remains then fails validation,
                // and the customer-order lookup below is tried instead.
                try
                {
                    strAnswer = this.m_AxaptaClient.GetCustomerData(this.m_WSUserName, this.m_WSUserType, this.m_WSPassword, this.m_WSCompany, "#TransportationOrder#" + remoteOrderNumber + "#");                    
                }
                catch (Exception excTransportationOrder)
                {
                    if (this.m_LogType == LogType.FullLog)
                        ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Axapta", "<Web service output :  TransportationOrder> " + excTransportationOrder.Message, string.Empty, null, null, string.Empty);
                    if (excTransportationOrder.Message.IndexOf("Axapta error") >= 0)
                        throw new Exception(excTransportationOrder.Message);
                }

                // Sections are cut out by the table names that follow them in the answer, so the
                // order of these names must match the order in which the service returns the
                // tables. The last section runs to the end of the answer.
                string strTmpResult = GetSubData(strAnswer, "CustTable", "Tra_CustTable");
                string[] fields = strTmpResult.Split('\t');
                strTmpResult = GetSubData(strAnswer, "Tra_CustTable", "Tra_Anlegg");
                string[] fields2 = strTmpResult.Split('\t');
                strTmpResult = GetSubData(strAnswer, "Tra_Anlegg", "Trc_ContainerUtleie");
                string[] fields3 = strTmpResult.Split('\t');
                strTmpResult = GetSubData(strAnswer, "Trc_ContainerUtleie", "Trc_ContainerHistorikk");
                string[] fields4 = strTmpResult.Split('\t');
                strTmpResult = GetSubData(strAnswer, "Trc_ContainerHistorikk", string.Empty);
                string[] fields5 = strTmpResult.Split('\t');

                // The thresholds are minimum column counts for each tab-separated section. They
                // cover the highest index read below in each section, for example fields[79] needs
                // at least 80 columns. An answer with fewer columns is treated as "no data" rather
                // than parsed.
                bool dataIsValid = fields.Length >= 140 && fields2.Length >= 44 && fields3.Length >= 49 && fields4.Length >= 130 && fields5.Length >= 100;

                //If no data came, then try for customer order too
                if (!dataIsValid)
                {
                    try
                    {
                        // The customer-order answer is expected to have no Trc_ContainerHistorikk
                        // section, so Trc_ContainerUtleie runs to the end and only four sections
                        // are validated. fields5 keeps whatever the first answer produced.
                        strAnswer = this.m_AxaptaClient.GetCustomerData(this.m_WSUserName, this.m_WSUserType, this.m_WSPassword, this.m_WSCompany, "#CustomerOrder#" + remoteOrderNumber + "#");
                    }
                    catch (Exception excCustomerOrder)
                    {
                        if (this.m_LogType == LogType.FullLog)
                            ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Axapta", "<Web service output : CustomerOrder> " + excCustomerOrder.Message, string.Empty, null, null, string.Empty);
                        // Here an "Axapta error" message ends the lookup with false rather than an
                        // exception. Any other failure leaves strAnswer as it was and falls
                        // through to validation.
                        if (excCustomerOrder.Message.IndexOf("Axapta error") >= 0)
                            return false;
                    }

                    if (this.m_LogType == LogType.FullLog)
                        ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Axapta", "<Web service answer : TransportationOrder> " + strAnswer, string.Empty, null, null, string.Empty);
                    // An answer containing "error" or "Feil!" is thrown, logged in the outer catch
                    // and rethrown to the caller.
                    if (strAnswer.IndexOf("error") >= 0 || strAnswer.IndexOf("Feil!") >= 0)
                        throw new Exception(strAnswer);
                    strTmpResult = GetSubData(strAnswer, "CustTable", "Tra_CustTable");
                    fields = strTmpResult.Split('\t');
                    strTmpResult = GetSubData(strAnswer, "Tra_CustTable", "Tra_Anlegg");
                    fields2 = strTmpResult.Split('\t');
                    strTmpResult = GetSubData(strAnswer, "Tra_Anlegg", "Trc_ContainerUtleie");
                    fields3 = strTmpResult.Split('\t');
                    strTmpResult = GetSubData(strAnswer, "Trc_ContainerUtleie", "");
                    fields4 = strTmpResult.Split('\t');

                    dataIsValid = fields.Length >= 140 && fields2.Length >= 44 && fields3.Length >= 49 && fields4.Length >= 130;
                }

                //Accept answer only if all fields we are interested came as expected
                if (dataIsValid)  
                {
                    this[RemoteOrderFields.OrderNo].FieldValue = remoteOrderNumber;
                    this[RemoteOrderFields.Payment].FieldValue = "N";

                    this[RemoteOrderFields.ClientRefNo].FieldValue = fields[0].Trim();
                    this[RemoteOrderFields.ClientName].FieldValue = fields[1];
                    // The invoice address column holds several lines joined by carriage returns.
                    // Only the first two lines are kept, and any further lines are dropped.
                    string[] clientAddresses = fields[79].Split('\r');
                    this[RemoteOrderFields.ClientAddress1].FieldValue = clientAddresses[0]; //Adresse fakt., linje 1
                    this[RemoteOrderFields.ClientAddress2].FieldValue = clientAddresses.Length > 1 ? clientAddresses[1] : string.Empty; //Clientaddress is a concatenated field of several address fields. Here is Adresslinje 2;
                    this[RemoteOrderFields.ClientPostOffice].FieldValue = fields[78];
                    this[RemoteOrderFields.ClientPostNo].FieldValue = fields[34]; //Postnr., Fakturaadr
                    this[RemoteOrderFields.ClientPhone].FieldValue = fields[3];
                    this[RemoteOrderFields.ClientFax].FieldValue = fields[4];
                    this[RemoteOrderFields.ClientEmail].FieldValue = fields[38];
                    this[RemoteOrderFields.ClientWWW].FieldValue = fields[37];
                    this[RemoteOrderFields.ClientBetBet].FieldValue = fields[11];
                    this[RemoteOrderFields.ClientOrgNo].FieldValue = fields[27]; //Org. Nr.

                    this[RemoteOrderFields.ClientProjectRefNo].FieldValue = fields3[1]; // ProsjektID
                    this[RemoteOrderFields.ClientProjectName].FieldValue = fields3[2]; //Beskrivelse
                    this[RemoteOrderFields.CountyNo].FieldValue = fields4[57]; //CONTRACTID

                    try
                    {
                        // The item number in column 78 of the last section takes priority. The
                        // code in column 44 is used only when the item number is empty. Any index
                        // failure here, as well as any failure in the lookups, is swallowed, so a
                        // valid order is still stored without product data.
                        if (fields5[78].Length > 0)
                            this[RemoteOrderFields.ProductRefNo].FieldValue = fields5[78]; //Varenr
                        else
                            this[RemoteOrderFields.ProductRefNo].FieldValue = fields5[44]; // KODEAVFALL
                        if (this[RemoteOrderFields.ProductRefNo].FieldValue.Length > 0)
                        {
                            // Both lookups open their own client and return an empty string on
                            // failure, so a missing product group or name never prevents the order
                            // from being stored.
                            this[RemoteOrderFields.ProductGroup].FieldValue = GetProductGroup(this[RemoteOrderFields.ProductRefNo].FieldValue); //Id
                            this[RemoteOrderFields.ProductName].FieldValue = GetProductName(this[RemoteOrderFields.ProductRefNo].FieldValue);
                        }
                    }
                    catch
                    {
                    }

                    // The order is stored locally only after all the fields above are set, and
                    // storing it also starts the background export of pending weighings.
                    WriteToDatabase();

                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception exc)
            {
                if (this.m_LogType == LogType.FullLog || this.m_LogType == LogType.ErrorOnly)
                   ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Axapta", "<Web service answer :  Axapta error> " + exc.ToString(), string.Empty, null, null, string.Empty);
                throw new Exception(exc.Message, exc);
            }
        }

        /// <summary>
        /// Writes order to external order tabel - from here LoadExternalOrder and show it individually for plugin to get it
        /// </summary>
        private void WriteToDatabase()
        {
            ExternalOrder externalOrder = new ExternalOrder();

            externalOrder.RecordStatus = "N";
            externalOrder.RecordInfo = "1";
            externalOrder.OrderComments = this[RemoteOrderFields.OrderComments].FieldValueTrimmed;
            externalOrder.GroupOrderNo = externalOrder.OrderNo = this[RemoteOrderFields.OrderNo].FieldValueTrimmed;
            // Reference numbers that are not numeric, or that are zero, are left unset on the
            // record instead of being written as zero.
            if (ROLibrary.NumericValue(this[RemoteOrderFields.ClientRefNo].FieldValueTrimmed) != 0) externalOrder.ClientRefNo = Convert.ToInt32(this[RemoteOrderFields.ClientRefNo].FieldValueTrimmed);
            // Name and address lines are cut to 30 characters before they are stored.
            externalOrder.ClientName = TrimTo(this[RemoteOrderFields.ClientName].FieldValueTrimmed, 30);
            externalOrder.ClientAddress1 = TrimTo(this[RemoteOrderFields.ClientAddress1].FieldValueTrimmed, 30);
            externalOrder.ClientAddress2 = TrimTo(this[RemoteOrderFields.ClientAddress2].FieldValueTrimmed, 30);
            externalOrder.ClientPostNo = this[RemoteOrderFields.ClientPostNo].FieldValueTrimmed;
            externalOrder.ClientPostOffice = this[RemoteOrderFields.ClientPostOffice].FieldValueTrimmed;
            externalOrder.ClientPhone = this[RemoteOrderFields.ClientPhone].FieldValueTrimmed;
            externalOrder.ClientFax = this[RemoteOrderFields.ClientFax].FieldValueTrimmed;
            if (ROLibrary.NumericValue(this[RemoteOrderFields.ClientProjectRefNo].FieldValueTrimmed) != 0) externalOrder.ClientProjectRefNo = Convert.ToInt32(this[RemoteOrderFields.ClientProjectRefNo].FieldValueTrimmed);
            externalOrder.ClientProjectName = this[RemoteOrderFields.ClientProjectName].FieldValueTrimmed;
            if (ROLibrary.NumericValue(this[RemoteOrderFields.ProductRefNo].FieldValueTrimmed) != 0) externalOrder.ProductRefNo = Convert.ToInt32(this[RemoteOrderFields.ProductRefNo].FieldValueTrimmed);
            externalOrder.ProductName = this[RemoteOrderFields.ProductName].FieldValueTrimmed;
            externalOrder.Write();

            //Initialize worker thread to send through all completed orders to ERP still not exported. This is needed
            //because we can not connect to Axapta after user completed order and while he is waiting (must be in completed status)
            ThreadStart tsMailer = new ThreadStart(SendCompletedAndNotExported);
            // Each stored order starts a new thread that retries every completed but unexported
            // weighing; these passes run one at a time.
            Thread tMailer = new Thread(tsMailer);
            tMailer.Name = "Send not exported orders";
            tMailer.Start();
        }

        /// <summary>
        /// Find all completed orders in status finnished but not yet exported to erp and try to send them to ERP.
        /// </summary>
        private void SendCompletedAndNotExported()
        {
            lock (m_SendLock)
            try
            {
                //Go through all unfinished orders from department
                GenericCollection gnCid = new GenericCollection(typeof(Order).Name + "s");
                // Processed = 2 selects the external orders that EndWeighing marked Exported but
                // never confirmed.
                gnCid.Criteria = "RecordDeleted = 0 AND ExternalOrderID IN (SELECT ID FROM ExternalOrders WHERE RecordDeleted = 0 AND Processed = 2)";
                gnCid.ReadCollection();
                foreach (Order ord in gnCid)
                {
                    // EndWeighing clears and refills the shared output queue; it is synchronized,
                    // so these retries do not interleave with a weighing ended on another thread.
                    try
                    {
                        EndWeighing(ord);
                    }
                    catch (Exception)
                    {
                        //EndWeighing logs its own errors; go on with the next order.
                    }
                }
            }
            catch (Exception)
            {
                //Do not print anything, because error may be in unimportant out of sequence orders.
            }
        }
    }
}
