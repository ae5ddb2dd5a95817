/*
 * Connects weighing orders to a remote ERP web service reached through WSLibrary, both for pulling
 * orders in and for pushing finished weighings out. CheckRemoteOrder looks up an order number
 * first as a transportation order and then as a customer order. It cuts the answer into
 * tab-separated sections, fills the shared field slots and stores the result as an ExternalOrder
 * row through WriteToDatabase. ProcessInput later reads that row back into the same slots and
 * marks it as read. When weighing ends, EndWeighing has ProcessOutput turn each order line into a
 * '#'-delimited record queued in m_AxaptaOutput, sends each record with CreateWeight, and moves
 * the external order through its processed states around the sending. Settings are read once per
 * department in the constructor, and the field slots are overwritten by each step in turn.
 */
using System;
using System.Collections;
using System.Diagnostics;
using TelreTia.Common.AxaptaWSClient;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using TelreTia.Common.AppManagement;

namespace TelreTia.Common.RemoteOrders
{
    /// <summary>
    /// Class Remote order for Axapta In/Out XML
    /// </summary>
	public class RemoteOrderAxaptaInAxaptaOutV1 : RemoteOrder
	{
        #region Variables

        /// <summary>
        /// Holds the web service client of the most recent call. Every method that talks to the
        /// service creates and initializes a new instance first, so nothing depends on an earlier
        /// connection.
        /// </summary>
        private WSLibrary m_AxaptaClient = null;
        /// <summary>
        /// When true, EndWeighing returns at once without building or sending any record and
        /// without touching the external order's state.
        /// </summary>
        private bool m_WSNoSaveDirectly = false;
        /// <summary>
        /// Service address passed to Initialize on each new client instance.
        /// </summary>
        private string m_WSAddress;
        /// <summary>
        /// This and the next three settings are passed, in the same order, as the first four
        /// arguments of every GetData, GetCustomerData and CreateWeight call.
        /// </summary>
        private string m_WSUserName;
        private string m_WSPassword;
        private string m_WSUserType;
        private string m_WSCompany;
        /// <summary>
        /// When non-empty, this text replaces the department's name as the third '#' item of each
        /// outgoing record built by BuildOutput.
        /// </summary>
        private string m_WSDepartment;
        /// <summary>
        /// Format used for delivery, export and both weighing dates in ProcessOutput. With the
        /// default "MMddyy", a date such as 3 May 2024 becomes "050324", six characters, which fits
        /// the width of 6 given to the date fields.
        /// </summary>
        private string m_WSDateFormat;
        private bool m_CheckCreditLocally = false;
        /// <summary>
        /// Controls logging. Conversations writes every request and answer to the database log.
        /// Error logging happens for Conversations or Fatal, and in CheckRemoteOrder for anything
        /// other than None. Starts as Fatal until the constructor reads the setting.
        /// </summary>
        private LogType m_LogType = LogType.Fatal; 
        /// <summary>
        /// One '#'-delimited record per order line, filled by ProcessOutput and walked in order by
        /// EndWeighing, which replaces the queue before each fill so records of an earlier weighing
        /// are not sent again.
        /// </summary>
        private System.Collections.Queue m_AxaptaOutput;
        #endregion

        #region Constructors & destructors

        /// <summary>
        /// Construct instance
        /// </summary>
        /// <param name="department">department</param>
        public RemoteOrderAxaptaInAxaptaOutV1(Department department, bool importLocally) : base(department, importLocally)
        {
            // Reads unit record 1. Its name, uppercased, is sent as the measurement unit of every
            // outgoing line, whatever unit the line itself has.
            RemoteOrderUnit = new Unit();
            RemoteOrderUnit.Read(1);
            // "00.00" gives at least two integer digits and exactly two decimals. For example, 5
            // becomes "05.00" and 1234.5 becomes "1234.50". A comma decimal separator is later
            // replaced by a dot.
            WeightsFormat = "00.00";
            // Settings must be loaded here because every later web service call uses the address,
            // credentials and log level read here.
            ReadWebServiceParameters(department);
            // Starts with an empty queue so the field is never null before the first EndWeighing.
            m_AxaptaOutput = new Queue();
        }

        /// <summary>
        /// Method for reading web service parameters
        /// </summary>
        /// <param name="department">department</param>
        private void ReadWebServiceParameters(Department department)
        {
            // Each setting below is looked up for this department's ID, and the third argument is
            // the value used when the setting is absent.
            int depRefNo = department.ID;
            m_WSAddress = Engine.GetDBSettings(depRefNo, "WSUrl", "www");
            m_WSUserName = Engine.GetDBSettings(depRefNo, "WSLogin", "tot");  
            m_WSPassword = Engine.GetDBSettings(depRefNo, "WSPassword", "test"); 
            m_WSUserType = Engine.GetDBSettings(depRefNo, "WSUserType", "user"); 
            m_WSCompany = Engine.GetDBSettings(depRefNo, "WSCompany", "ts2");
            // Only the exact text "True" turns this on; "true", "1" or any other value leaves it
            // false.
            m_WSNoSaveDirectly = (Engine.GetDBSettings(depRefNo, "WSNoSaveDirectly", "False") == "True");
            m_WSDepartment = Engine.GetDBSettings(depRefNo, "WSDepartment", string.Empty);
            m_WSDateFormat = Engine.GetDBSettings(depRefNo, "WSDateFormat", "MMddyy");
            m_CheckCreditLocally = Engine.GetDBSettings(depRefNo, "WSCheckCreditLocaly", "False") == "True";
            // The log level is stored as an integer setting, default 1. Non-numeric text makes
            // Convert.ToInt32 throw a FormatException, so construction fails.
            m_LogType = (LogType)Convert.ToInt32(Engine.GetDBSettings(depRefNo, "LogType", "1"));
        }
        #endregion

        /// <summary>
        /// Client credit ok
        /// </summary>
        /// <returns></returns>
        public override bool ClientCreditOK(Order order)
        {
            // A fresh client is created and pointed at the configured address for this check
            // alone.
            m_AxaptaClient = new WSLibrary();
            m_AxaptaClient.Initialize(m_WSAddress);

            try
            {
                // If log type is all, write sent xml to log
                if (m_LogType == LogType.Conversations) ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.SuccessAudit, "Axapta", "<Web service output :  CustomerAccount> " + order.Client.RefNo.ToString(), string.Empty, order.Department, order, string.Empty);
                // Asks for customer data with a request such as "#CustomerAccount#1042#" for
                // client reference 1042.
                string response = m_AxaptaClient.GetCustomerData(m_WSUserName,
                                                                 m_WSUserType,
                                                                 m_WSPassword,
                                                                 m_WSCompany,
                                                                 "#CustomerAccount#" + order.Client.RefNo.ToString() + "#");
                // If log type is all, write answer to log
                if (m_LogType == LogType.Conversations) ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.SuccessAudit, "Axapta", "<Web service answer :  CustomerAccount> " + response, string.Empty, order.Department, order, string.Empty);
                // Keeps only the text between the "CustTable" and "Tra_CustTable" markers, found
                // case-insensitively by GetSubData, which yields an empty string when the cut
                // cannot be made.
                string customerOutput = GetSubData(response, "CustTable", "Tra_CustTable");                
                string[] customerData = customerOutput.Split('\t');
                // An empty or single-item section means no customer row came back, and the method
                // then treats credit as OK without further checks.
                if (customerData.Length > 1)
                {
                    // Item 12 must read "no", "nej" or "nei" in any letter case. Any other value
                    // throws "CustomerCredit". When the section has between 2 and 12 items, the
                    // indexing throws instead, and that exception also goes through the catch
                    // below.
                    if (customerData[12].ToLower() != "no" &
                        customerData[12].ToLower() != "nej" &
                        customerData[12].ToLower() != "nei")
                        throw new Exception("CustomerCredit");
                }
                // Reached only when the item-12 test passes or no customer section came back.
                return true; 
            }
            catch (Exception ex)
            {
                // Logs the full exception text, stack included, only for the Conversations and
                // Fatal levels.
                if ((m_LogType == LogType.Conversations) | (m_LogType == LogType.Fatal)) ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Axapta", "<Web service answer :  Axapta error> " + ex.ToString(), string.Empty, order.Department, order, string.Empty);
                // Rethrows with the same message, so a caller still sees "CustomerCredit" as the
                // Message while the original is kept as InnerException.
                throw new Exception(ex.Message, ex);
            }
        }


        /// <summary>
        /// Method for building output
        /// </summary>
        /// <returns></returns>
        private string BuildOutput(Order order)
        {
            // The record starts with the uppercased order type, a fixed "VERSION_001" tag and the
            // department name. The order number lands in exactly one of the next two items: the
            // first when OrderComments is exactly "TransportationOrder", the second when it is
            // exactly "CustomerOrder", and neither otherwise. The second address line is joined to
            // the first with CRLF inside one item. A three-character county number gets a leading
            // zero, so "301" becomes "0301", while other lengths pass unchanged. Net weight
            // appears twice, once after the unit and once at the end.
            string output = "#" + this[RemoteOrderFields.OrderComments].FieldValueTrimmed.ToUpper() + "#" +
                            "VERSION_001" + "#" +
                            (string.IsNullOrEmpty(m_WSDepartment)?order.Department.Name:m_WSDepartment) + "#" +
                            (this[RemoteOrderFields.OrderComments].FieldValueTrimmed == "TransportationOrder"? this[RemoteOrderFields.OrderNo].FieldValueTrimmed : string.Empty) + "#" + // TransportationOrder ID
                            (this[RemoteOrderFields.OrderComments].FieldValueTrimmed == "CustomerOrder"? this[RemoteOrderFields.OrderNo].FieldValueTrimmed : string.Empty) + "#" +  // CustomerOrder ID
                            this[RemoteOrderFields.ClientRefNo].FieldValueTrimmed + "#" +
                            this[RemoteOrderFields.ClientName].FieldValueTrimmed + "#" +
                            this[RemoteOrderFields.ClientAddress1].FieldValueTrimmed + (this[RemoteOrderFields.ClientAddress2].FieldValueTrimmed.Length > 0 ? "\r\n" + this[RemoteOrderFields.ClientAddress2].FieldValueTrimmed : string.Empty) + "#" +
                            this[RemoteOrderFields.ClientPostNo].FieldValueTrimmed + "#" +
                            this[RemoteOrderFields.ClientPostOffice].FieldValueTrimmed + "#" +
                            this[RemoteOrderFields.ClientOrgNo].FieldValueTrimmed + "#" +
                            this[RemoteOrderFields.ClientBetBet].FieldValueTrimmed + "#" +
                            this[RemoteOrderFields.ClientProjectRefNo].FieldValueTrimmed + "#" +
                            ((this[RemoteOrderFields.CountyNo].FieldValueTrimmed.Length == 3) ? "0" : string.Empty) + this[RemoteOrderFields.CountyNo].FieldValueTrimmed + "#" +
                            this[RemoteOrderFields.Payment].FieldValueTrimmed + "#" +
                            this[RemoteOrderFields.VehicleRegNo].FieldValueTrimmed + "#" +                    
                            this[RemoteOrderFields.VehicleRefNo].FieldValueTrimmed + "#" + //vehicle group
                            this[RemoteOrderFields.WeighingID].FieldValueTrimmed + "#" + //UniqueID: Scale.DepartmentNamer denne må alltid være unik
                            this[RemoteOrderFields.ProductRefNo].FieldValueTrimmed + "#" +
                            this[RemoteOrderFields.ProductName].FieldValueTrimmed + "#" +
                            this[RemoteOrderFields.MeasurementUnit].FieldValueTrimmed + "#" +
                            this[RemoteOrderFields.NetWeight].FieldValueTrimmed + "#" + // Weight 
                            this[RemoteOrderFields.DateIn].FieldValueTrimmed + "#" + //S1 Date
                            this[RemoteOrderFields.TimeIn].FieldValueTrimmed + "#" + //S1 Time
                            this[RemoteOrderFields.WeightIn].FieldValueTrimmed + "#" + // S1 Weight
                            this[RemoteOrderFields.DateOut].FieldValueTrimmed + "#" + // S2 date
                            this[RemoteOrderFields.TimeOut].FieldValueTrimmed + "#" + //S2 Time
                            this[RemoteOrderFields.WeightOut].FieldValueTrimmed + "#" +// S2 weight
                            this[RemoteOrderFields.NetWeight].FieldValueTrimmed + "#";// net weight
            // Additional data
            output += "#";
            //Note
            output += this[RemoteOrderFields.Notes].FieldValueTrimmed + "#";
            // The record ends with an empty additional-data item followed by the notes and a
            // closing '#', so its tail looks like "...#120.50##some note#".
            return output;
        }

        /// <summary>
        /// Method for getting product name from Axapta
        /// </summary>
        /// <param name="prodRefNo">product's reference number</param>
        /// <returns>product name</returns>
        private string GetProductName(string prodRefNo)
        {
            // Each lookup uses its own freshly initialized client, replacing m_AxaptaClient.
            m_AxaptaClient = new WSLibrary();
            m_AxaptaClient.Initialize(m_WSAddress);
            string productName = string.Empty;
            // The request is built as marker/value pairs. For product "1001" it reads
            // "#TABLE#InventTable#FIELD#ItemName#RANGE#ItemId#1001#".
            string request = "#TABLE#InventTable";
            request += "#FIELD#ItemName";
            request += "#RANGE#ItemId#" + prodRefNo;
            request += "#";
            try
            {
                string response = m_AxaptaClient.GetData(m_WSUserName, 
                                                         m_WSUserType, 
                                                         m_WSPassword, 
                                                         m_WSCompany,
                                                         request);
                // Drops the last character of the answer. An empty answer makes Substring throw,
                // which the catch turns into an empty name.
                productName = response.Substring(0, response.Length - 1);  
            }
            catch (Exception ex)
            {
                // Errors are logged without department or order and are not rethrown, so callers
                // receive an empty string on any failure.
                if ((m_LogType == LogType.Conversations) | (m_LogType == LogType.Fatal)) ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Axapta", "<Web service answer :  GetProductName> " + ex.Message, string.Empty, null, null, string.Empty);
            }
            // Returns the empty string when the call or trimming failed.
            return productName;
        }

        /// <summary>
        /// Method for getting product group from Axapta
        /// </summary>
        /// <param name="prodRefNo">product's reference number</param>
        /// <returns>product group</returns>
        private string GetProductGroup(string prodRefNo)
        {
            m_AxaptaClient = new WSLibrary();
            m_AxaptaClient.Initialize(m_WSAddress);
            string productGroup = string.Empty;
            // Same request scheme as GetProductName, with a sort index and two RANGE filters. For
            // product "1001":
            // "#TABLE#Trc_ContainerAvfallsKodeVare#SORTINDEX#KodeTypeVareNr#FIELD#KodeAvfall#RANGE#KodeType#NS#RANGE#VareNr#1001#".
            string request = "#TABLE#Trc_ContainerAvfallsKodeVare";
            request += "#SORTINDEX#KodeTypeVareNr";
            request += "#FIELD#KodeAvfall"; //Returved som array. Kan bruke meta data for å søke.
            request += "#RANGE#KodeType#NS";
            request += "#RANGE#VareNr#" + prodRefNo;
            request += "#";
            try
            {
                string response = m_AxaptaClient.GetData(m_WSUserName, 
                                                         m_WSUserType, 
                                                         m_WSPassword, 
                                                         m_WSCompany,
                                                         request);
                // As in GetProductName, the last character is removed, and an empty answer falls
                // into the catch.
                productGroup = response.Substring(0, response.Length - 1);    
            }
            catch (Exception ex)
            {
                // Failure is logged and swallowed, and the product group stays empty.
                if ((m_LogType == LogType.Conversations) | (m_LogType == LogType.Fatal)) ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Axapta", "<Web service answer :  GetProductGroup> " + ex.Message, string.Empty, null, null, string.Empty);
            }
            return productGroup;
        }

        /// <summary>
        /// Method for getting a part of a string
        /// </summary>
        /// <param name="stringToSearch">string to search</param>
        /// <param name="searchFrom">search from string</param>
        /// <param name="searchTo">search to string</param>
        /// <returns>part of the search string</returns>
        private string GetSubData(string stringToSearch, string searchFrom, string searchTo)
        {
            try
            {
                // Markers are searched in a lowercased copy so the match ignores case, but the
                // result is cut from the original string, so its letter case is kept.
                string found = stringToSearch.ToLower();
                searchFrom = searchFrom.ToLower();
                searchTo = searchTo.ToLower();
                // IndexOf returns the first occurrence, so the start is the first place the start
                // marker text appears anywhere in the answer.
                int iFrom = found.IndexOf(searchFrom);
                // An empty end marker means the section runs to the end of the string;
                // CheckRemoteOrder uses this for the last section.
                int iTo = (searchTo != string.Empty) ? found.IndexOf(searchTo) : found.Length;
                // Takes the text after the start marker up to the end marker and removes leading
                // tabs only. For "xCustTable\ta\tb\tTra_CustTable", the result is "a\tb\t", which
                // splits on tab into "a", "b" and "".
                return stringToSearch.Substring(iFrom + searchFrom.Length, iTo - (iFrom + searchFrom.Length)).TrimStart('\t');
            }
            catch 
            {
                // Any exception, such as a null input or a negative length when the end marker
                // comes before the start marker, yields an empty string. Callers then see a
                // one-item array after Split.
                return string.Empty;
            }
           
        }

        /// <summary>
        /// Method for reading external orders
        /// </summary>
        public override void ReadRemoteOrders()
        {
            // Nothing is polled here; orders enter only when CheckRemoteOrder is called with a
            // specific order number.
            return;
        }

        /// <summary>
        /// Method for building fields
        /// </summary>
        protected override void BuildFields()
        {
            // Each slot has a name, a width and a pad direction, with an optional pad character,
            // here '0' for the 7-wide line number. The enqueue order defines the slot order.
            // LineNo and ClientProjectName are each enqueued twice with different widths.
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.OrderNo, 10, PadDirection.PadLeft));                   //  1 Ordre no
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.LineNo, 7, PadDirection.PadLeft, '0'));                //   2 Order line index no max lenght 7
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientRefNo, 15, PadDirection.PadLeft));               //  3 Debitor
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientName, 45, PadDirection.PadRight));               //  4 Debitornavn
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientAddress1, 45, PadDirection.PadRight));           //  5 Debitoradresse
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientAddress2, 45, PadDirection.PadRight));           //  6 Debitoradresse 2
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientPostNo, 20, PadDirection.PadRight));             //  7 Postnr Debitor
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientPostOffice, 45, PadDirection.PadRight));         //  8 Poststed Debitor
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientPhone, 20, PadDirection.PadRight));              //  9 Tel debitor
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientFax, 20, PadDirection.PadRight));                // 10 Fax Debitor
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientEmail, 30, PadDirection.PadRight));              // 11 Email Debit
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientWWW, 50, PadDirection.PadRight));                // 12 WWW Debitor
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientBetBet, 15, PadDirection.PadRight));             // 13 Bet.bet
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientOrgNo, 15, PadDirection.PadRight));              // 14 Org.nr Debitor
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ProductRefNo, 30, PadDirection.PadRight));             // 15 Artikkelnr
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ProductName, 45, PadDirection.PadRight));              // 16 Artikkelbenevning
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.MeasurementUnit, 6, PadDirection.PadRight));           // 17 Enhet
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ProductGroup, 10, PadDirection.PadRight));             // 18 Varegruppe
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.DeliveryDate, 6, PadDirection.PadRight));              // 19 Leveringsdato
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ExportDate, 6, PadDirection.PadRight));                // 20 Eksport dato
            // Width 22 leaves room for a signed value with two decimals as produced from
            // WeightsFormat.
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.NetWeight, 22, PadDirection.PadRight));                //  21 Antall/netto vekt, max 22 
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.VehicleRegNo, 10, PadDirection.PadRight));             // 22 kjøretøy
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.WeighingID, 10, PadDirection.PadRight));               // 23 TOT weighing number with department id -- unique id
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectName, 30, PadDirection.PadRight));        // 24 Prosjektnavn
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.CountyNo, 10, PadDirection.PadRight));                 // 25 Fylkesnr Prosjektadr
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.Payment, 1, PadDirection.PadRight));                   // 26 Kontantsalg
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.VehicleRefNo, 15, PadDirection.PadRight));             // 30 Fleet Group
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectRefNo, 30, PadDirection.PadRight));       // 31 Prosjektnr
            // Notes get the widest slot, 255 characters, and are copied from the order's free-text
            // notes in ProcessOutput.
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.Notes, 255, PadDirection.PadRight));                 // 32 Note
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.DateIn, 6, PadDirection.PadRight));                    // 33 First IN Date
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.TimeIn, 5, PadDirection.PadRight));                    // 34 First IN Time
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.WeightIn, 22, PadDirection.PadRight));                 // 35 First IN Weight
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.DateOut, 6, PadDirection.PadRight));                   // 36 First OUT Date
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.TimeOut, 5, PadDirection.PadRight));                   // 37 First OUT Time
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.WeightOut, 22, PadDirection.PadRight));                // 38 First OUT Weight
            // To Invoice 

            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.InvoiceNotes, 100, PadDirection.PadRight));            //  39 Informasjon til kundesalget (bonnote)
            // Second LineNo slot, 10 wide and right-padded, alongside the 7-wide zero-padded one
            // at the start.
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.LineNo, 10, PadDirection.PadRight));                   //  40 Ordrelinjenummer
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectCode, 10, PadDirection.PadRight));        //  41 Prosjektkode -- Debitorinfo Bygg og anlegg
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.Driver, 10, PadDirection.PadRight));                   //  42 Føreransvarlig -- Debitorinfo Bygg og anlegg        
            // To add to Trc_ContractProject
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectName, 50, PadDirection.PadRight));        //  42 Prosjektnavn  (Trc_BAProject : Navn og Navn2)
            // The project address slots are filled from the order's project in ProcessOutput, and
            // the first one also from plant data in CheckRemoteOrder.
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectAddress1, 30, PadDirection.PadRight));    //  43 adresse
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectAddress2, 30, PadDirection.PadRight));    //  44 adresse
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectPostNo, 10, PadDirection.PadRight));       //  45 Postnr --> nedre del til Postnr på Programadresse!
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectPostOffice, 50, PadDirection.PadRight));   //  46 Poststed --> nedre del til Poststed på Programadresse!
            // rest Orderlines
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ProductUnitPrice, 22, PadDirection.PadRight));          // Product unit price
            // Discount value and discount percent are filled exclusively of each other in
            // ProcessOutput, depending on the line's discount type.
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.DiscountValue, 22, PadDirection.PadRight));             // Discount value
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.DiscountPercent, 22, PadDirection.PadRight));           // Discount percent
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.TotalValue, 22, PadDirection.PadRight));                // Total value
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.TransporterValue, 22, PadDirection.PadRight));          // Transporter value
            // rest additional fields
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.AdministrativePercent, 22, PadDirection.PadRight));     // Administrative fee in percent
            // One-character flags that ProcessOutput fills with "1" or "0".
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.IncludeProduct, 1, PadDirection.PadRight));             // Include product
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.AddProduct, 1, PadDirection.PadRight));                 // Add product
            // rest DFD Weighing number and tyoe
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.WeighingNo, 10, PadDirection.PadRight));               // 42 Weighing number
            // Holds "TransportationOrder" or "CustomerOrder". BuildOutput uses it to decide which
            // item gets the order number.
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.OrderComments, 50, PadDirection.PadRight));             // Order type
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.LineComments, 50, PadDirection.PadRight));              // Additional info
            // rest client project type
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectEmail, 30, PadDirection.PadRight));        // 40 email byggherre
            // Filled from plant data in CheckRemoteOrder and carried through
            // ExternalOrder.ClientProjectType to the outgoing record.
            Fields.Enqueue(new RemoteOrderField(RemoteOrderFields.ClientProjectType, 30, PadDirection.PadRight));         // 41 type byggherre
        }

        /// <summary>
        /// Method for processing input
        /// </summary>
        /// <param name="remoteOrderGroupNumber">remote order group number</param>
        /// <param name="remoteOrderNumber">remote order number</param>
        /// <param name="remoteOrderLineNumber">remote order line number</param>
        /// <returns>external order</returns>
        protected override ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            // Looks up the row that WriteToDatabase stored, matching its status "N" and info "1",
            // excluding deleted rows and rows whose Processed value is 2 or more.
            GenericCollection externalOrderCollection = new GenericCollection("ExternalOrders");
            // Single quotes in the order number are doubled for the SQL text, so "A'1" becomes
            // "A''1". A null number is treated as an empty string.
            externalOrderCollection.Criteria = "Processed < 2 AND RecordDeleted = 0 AND OrderNo = '" + (remoteOrderNumber ?? string.Empty).Replace("'", "''") + "' AND RecordStatus = 'N' AND RecordInfo = '1'";
            externalOrderCollection.ReadCollection();
            ExternalOrder externalOrder = null;
            // Only the first matching row is used. With no match the method returns null and
            // leaves the field slots untouched.
            if (externalOrderCollection.Count > 0) externalOrder = externalOrderCollection[0] as ExternalOrder;
            else return null;
            this[RemoteOrderFields.RecordStatus].FieldValue = externalOrder.RecordStatus;
            this[RemoteOrderFields.RecordInfo].FieldValue = externalOrder.RecordInfo;
            this[RemoteOrderFields.OrderComments].FieldValue = externalOrder.OrderComments;
            this[RemoteOrderFields.LineComments].FieldValue = externalOrder.LineComments;
            this[RemoteOrderFields.OrderNo].FieldValue = externalOrder.OrderNo;
            this[RemoteOrderFields.ClientRefNo].FieldValue = externalOrder.ClientRefNo.ToString();
            this[RemoteOrderFields.ClientName].FieldValue = externalOrder.ClientName;
            this[RemoteOrderFields.ClientAddress1].FieldValue = externalOrder.ClientAddress1;
            this[RemoteOrderFields.ClientAddress2].FieldValue = externalOrder.ClientAddress2;
            this[RemoteOrderFields.ClientPostNo].FieldValue = externalOrder.ClientPostNo;
            this[RemoteOrderFields.ClientPostOffice].FieldValue = externalOrder.ClientPostOffice;
            this[RemoteOrderFields.ClientPhone].FieldValue = externalOrder.ClientPhone;
            this[RemoteOrderFields.ClientEmail].FieldValue = externalOrder.ClientEmail;
            // Numeric columns are turned back into text for the slots.
            this[RemoteOrderFields.ProductRefNo].FieldValue = externalOrder.ProductRefNo.ToString();
            this[RemoteOrderFields.ProductName].FieldValue = externalOrder.ProductName.ToString();
            this[RemoteOrderFields.DeliveryDate].FieldValue = externalOrder.DeliveryDate.ToString();
            this[RemoteOrderFields.VehicleRefNo].FieldValue = externalOrder.VehicleRefNo.ToString();
            this[RemoteOrderFields.VehicleRegNo].FieldValue = externalOrder.VehicleRegNo.ToString();
            // The county number travels in the Transport column, the mirror of WriteToDatabase,
            // which stores the county slot there.
            this[RemoteOrderFields.CountyNo].FieldValue = externalOrder.Transport;
            // A project reference of zero or less is not copied, so the slot keeps whatever value
            // it already had.
            if (externalOrder.ClientProjectRefNo > 0) this[RemoteOrderFields.ClientProjectRefNo].FieldValue = externalOrder.ClientProjectRefNo.ToString();
            this[RemoteOrderFields.ClientProjectName].FieldValue = externalOrder.ClientProjectName;
            this[RemoteOrderFields.ClientProjectEmail].FieldValue = externalOrder.ClientProjectEmail;
            this[RemoteOrderFields.ClientProjectType].FieldValue = externalOrder.ClientProjectType;
            // The row is marked as read and saved before returning.
            externalOrder.Processed = ProcessStates.ReadFromExternalSystem;
            externalOrder.Write();
            // Notifies listeners that the set of remote orders has changed.
            OnNewRemoteOrders();
            return externalOrder;
        }

        /// <summary>
        /// Method for processing vehicle from a TOT database to send to destination system
        /// </summary>
        protected override void ProcessVehicle()
        {
        }

        /// <summary>
        /// Method for processing other input fields
        /// </summary>
        protected override void ProcessOtherInputFields(Order order)
        {
            try
            {               
                long countyNo;
                // A county number that does not parse as a long leaves the order unchanged.
                if (!long.TryParse(this[RemoteOrderFields.CountyNo].FieldValue, out countyNo)) return;
                GenericCollection postCodesCollection = new GenericCollection("PostCodes");
                // The value is appended to the criteria as raw text; the TryParse check above
                // limits it to numeric input.
                postCodesCollection.Criteria += "CountyNo = " + this[RemoteOrderFields.CountyNo].FieldValue;
                // One matching post code is enough to accept the county number.
                postCodesCollection.TopCount = 1;
                postCodesCollection.ReadCollection();
                if (postCodesCollection.Count > 0)
                {
                    // County number and post code are set only together, and only when the county
                    // number matches at least one post code row. Any exception is swallowed by the
                    // empty catch below.
                    order.CountyNo = this[RemoteOrderFields.CountyNo].FieldValue;
                    order.PostCode = postCodesCollection[0] as PostCode;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// If orders, vehicles or products are processed in this module there can be some directions
        /// for forcing Order, Client, Vehicle or Product data check up before process parameters are read in addition to standard check up
        /// </summary>
        protected override void ProcessOutput()
        {

        }
        /// <summary>
        /// Method for processing client project
        /// </summary>
        protected override void ProcessClientProject()
        {
            // The base handling runs first, so the project it sets up is in place for the check
            // below.
            base.ProcessClientProject();

            if (!Order.ExternalOrder.IsNew)
            {
                // For a stored external order with no line comments and a stored project, the
                // order number is copied into the project's OrderTxt. ProcessOutput later uses
                // OrderTxt to find an external order for weighings whose own external order is
                // new.
                if (string.IsNullOrEmpty(Order.ExternalOrder.LineComments) && !Order.Project.IsNew) // if line comments are empty and the project is stored, its OrderTxt gets the order number
                {
                    Order.Project.OrderTxt = Order.ExternalOrder.OrderNo;
                    Order.Project.Write();
                }
            }
        }
        /// <summary>
        /// Method for processing output
        /// </summary>
        private void ProcessOutput(Order order)
        {
            // One-based line counter, sent as the order line number of each record.
            int i = 1;
            // For each line, all slots are rewritten, order-level values included, and one record
            // is built and queued. The queue therefore holds records in the same order as
            // order.Lines.
            foreach (OrderLine line in order.Lines)
            {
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
                this[RemoteOrderFields.ProductRefNo].FieldValue = line.Product.RefNo.ToString();
                this[RemoteOrderFields.ProductName].FieldValue = line.Product.Name;
                this[RemoteOrderFields.MeasurementUnit].FieldValue = RemoteOrderUnit.Name.ToUpper();
                // The product group's reference number replaces any group fetched from the web
                // service when the order was checked.
                this[RemoteOrderFields.ProductGroup].FieldValue = line.Product.ProductGroup.RefNo.ToString(); 
                // Delivery and export dates are both the time of sending, not any date stored on
                // the order.
                this[RemoteOrderFields.DeliveryDate].FieldValue = DateTime.Now.ToString(m_WSDateFormat); 
                this[RemoteOrderFields.ExportDate].FieldValue = DateTime.Now.ToString(m_WSDateFormat);
                // Uses M3stk when it is positive and the net weight otherwise, negated when
                // order.DFD is true. For example, a net of 1234.5 with DFD becomes "-1234.50", and
                // a culture output such as "12,50" becomes "12.50".
                this[RemoteOrderFields.NetWeight].FieldValue = (line.M3stk > 0) ? (line.M3stk * (order.DFD ? -1 : 1)).ToString(WeightsFormat).Replace(",", ".") : (line.Net * (order.DFD ? -1 : 1)).ToString(WeightsFormat).Replace(",", "."); 
                this[RemoteOrderFields.VehicleRegNo].FieldValue = order.Vehicle.RegNo;
                // The department running number serves as the weighing ID and is also sent again
                // as the weighing number further down.
                this[RemoteOrderFields.WeighingID].FieldValue = order.DepRunningNo.ToString();
                this[RemoteOrderFields.ClientProjectName].FieldValue = order.Project.Name; 
                this[RemoteOrderFields.CountyNo].FieldValue = order.CountyNo;
                // Payment is sent as "J" when true and "N" otherwise.
                this[RemoteOrderFields.Payment].FieldValue = (order.Payment) ? "J" : "N";
                // Sends the vehicle group's remarks when present, otherwise the vehicle's own
                // reference number.
                this[RemoteOrderFields.VehicleRefNo].FieldValue = string.IsNullOrEmpty(order.Vehicle.VehicleGroup.Remarks) ? Convert.ToString(order.Vehicle.RefNo) : order.Vehicle.VehicleGroup.Remarks;                
                this[RemoteOrderFields.ClientProjectRefNo].FieldValue =  Convert.ToString(order.Project.RefNo);             
                this[RemoteOrderFields.Notes].FieldValue = order.Notes;
                // First weighing
                this[RemoteOrderFields.DateIn].FieldValue = order.S1_Datetime.ToString(m_WSDateFormat);
                // 24-hour time, for example "14:05", which fits the 5-wide time slot.
                this[RemoteOrderFields.TimeIn].FieldValue = order.S1_Datetime.ToString("HH:mm");
                // Each weighing weight uses the same format and dot conversion as the net weight,
                // but is not negated for DFD.
                this[RemoteOrderFields.WeightIn].FieldValue = line.S1_Weight.ToString(WeightsFormat).Replace(",", ".");
                // Last weighing
                this[RemoteOrderFields.DateOut].FieldValue = order.S2_Datetime.ToString(m_WSDateFormat);
                this[RemoteOrderFields.TimeOut].FieldValue = order.S2_Datetime.ToString("HH:mm");
                this[RemoteOrderFields.WeightOut].FieldValue = line.S2_Weight.ToString(WeightsFormat).Replace(",", ".");
                // To Invoice    
                // --Bonnote                    
                this[RemoteOrderFields.InvoiceNotes].FieldValue = order.OrderTxt;
                // --Order line number
                this[RemoteOrderFields.LineNo].FieldValue = i.ToString();
                // --Client project code      
                this[RemoteOrderFields.ClientProjectCode].FieldValue = string.Empty;
                // --Drivers name
                this[RemoteOrderFields.Driver].FieldValue = string.Empty;
                // --ClientProject Name
                this[RemoteOrderFields.ClientProjectName].FieldValue = order.Project.Name;             
                // --Client project address             
                this[RemoteOrderFields.ClientProjectAddress1].FieldValue = order.Project.Address1;
                // The project address and post data are sent for every line, even though they are
                // order-level values.
                this[RemoteOrderFields.ClientProjectAddress2].FieldValue = order.Project.Address2;
                // Reads the project's post code object directly, so the project must have one.
                this[RemoteOrderFields.ClientProjectPostNo].FieldValue = order.Project.PostCode.Code;
                this[RemoteOrderFields.ClientProjectPostOffice].FieldValue = order.Project.PostOffice;
                // --Product unit price 
                this[RemoteOrderFields.ProductUnitPrice].FieldValue = line.ProdUnitPrice.ToString("#0.00").Replace(",", ".");  
                // --Discount value
                this[RemoteOrderFields.DiscountValue].FieldValue = (line.DiscountType != DiscountType.DiscountPercent ? (line.DiscountValue) : 0).ToString("00.00").Replace(",", ".");
                // --Discount percents
                this[RemoteOrderFields.DiscountPercent].FieldValue = Convert.ToString(line.DiscountType == DiscountType.DiscountPercent ? (line.DiscountValue) : 0).Replace(",", ".");
                // --Total value             
                this[RemoteOrderFields.TotalValue].FieldValue = (line.BaseAmount * (order.DFD ? -1 : 1)).ToString("00.00").Replace(",", ".");   
                // --Transporter value              
                this[RemoteOrderFields.TransporterValue].FieldValue = line.CostPrice.ToString("00.00").Replace(",", ".");               
                // --Administrative fee in percentages
                this[RemoteOrderFields.AdministrativePercent].FieldValue = string.Empty; 
                // --Add product to invoice
                this[RemoteOrderFields.AddProduct].FieldValue = (line.AddProduct) ? "1" : "0";
                // --include product to invoice price
                this[RemoteOrderFields.IncludeProduct].FieldValue = (line.IncludeProduct) ? "1" : "0";
                // --Weighing number
                this[RemoteOrderFields.WeighingNo].FieldValue = order.DepRunningNo.ToString();
                // Order type, line comments and project type come from the order's external order
                // and overwrite the values left by CheckRemoteOrder.
                this[RemoteOrderFields.OrderComments].FieldValue = order.ExternalOrder.OrderComments;
                this[RemoteOrderFields.LineComments].FieldValue = order.ExternalOrder.LineComments;
                this[RemoteOrderFields.ClientProjectType].FieldValue = order.ExternalOrder.ClientProjectType;
                // With a new, unsaved external order, the order number must come from the
                // project's OrderTxt instead.
                if (order.ExternalOrder.IsNew)
                {
                    // Without an OrderTxt, return leaves the whole method, so this line and any
                    // later ones are not queued, and EndWeighing then sends nothing for them.
                    if (string.IsNullOrEmpty(order.Project.OrderTxt)) return;
                    // The order number comes from OrderTxt, and the type is forced to
                    // "CustomerOrder", so BuildOutput puts the number in the customer order item.
                    this[RemoteOrderFields.OrderNo].FieldValue = order.Project.OrderTxt;
                    this[RemoteOrderFields.OrderComments].FieldValue = "CustomerOrder";
                    GenericCollection extOrders = new GenericCollection("ExternalOrders");
                    // Picks the most recent non-deleted row with that order number, ordering by ID
                    // descending and taking the top one. Quotes are doubled as in ProcessInput.
                    extOrders.Criteria = "RecordDeleted = 0 AND OrderNo = '" + order.Project.OrderTxt.Replace("'", "''") + "'";
                    extOrders.OrderBy = "ID Desc";
                    extOrders.TopCount = 1;
                    extOrders.ReadCollection();
                    if (extOrders.Count > 0)
                    {
                        // The found row is written with ID 0 and marked as read, then attached to
                        // the order, and the order is saved.
                        ExternalOrder extOrder = extOrders[0] as ExternalOrder;
                        extOrder.ID = 0;
                        extOrder.Processed = ProcessStates.ReadFromExternalSystem;
                        extOrder.Write();
                        order.ExternalOrder = extOrder;
                        order.Write();
                    }
                }
                else
                    this[RemoteOrderFields.OrderNo].FieldValue = order.ExternalOrder.OrderNo;
                // The record is built from the slots as they stand after this line's values were
                // written.
                m_AxaptaOutput.Enqueue(BuildOutput(order));
                // Advances the line number for the next record.
                i++;
            }
        }

        #region IRemoteOrder Members

        /// <summary>
        /// Nothing is released here.
        /// </summary>
        public override void Dispose()
        {

        }
        /// <summary>
        /// End weighing procedure. Prosesses order 
        /// </summary>
        /// <returns>true if it is a next call of this method or false when it is called first time.
        /// No ending confirmation is expected from the destination system.
        /// Each call, remote orders are refresshed and new ones can appear.
        /// In most cases one order is saved and this method returns false.
        /// In some cases for multiproduct orders, this method returns true and is called repeatedly until all products are saved as orders.
        /// </returns>
        public override bool EndWeighing(Order order)
        {
            // With direct saving switched off, the weighing ends with no web service call and no
            // state change.
            if (m_WSNoSaveDirectly)
            {
                return true;
            }
            else
            {
                // A new queue ensures that only this order's lines are sent.
                m_AxaptaOutput = new Queue();
                // Fills the queue with one record per order line, unless ProcessOutput returned
                // early.
                ProcessOutput(order);
                // reserve external order
                if (!order.ExternalOrder.IsNew)
                {
                    // A stored external order is marked ready for processing and saved before
                    // sending. If sending then fails, it stays in that state, because the final
                    // state change below is skipped.
                    order.ExternalOrder.Processed = ProcessStates.ReadyForProcessing;
                    order.ExternalOrder.Write();
                    // Listeners are notified as soon as the external order's state changes.
                    OnNewRemoteOrders();
                }
                // save order to Axapta
                try
                {
                    // Index into order.Lines running in step with the queue, which holds one
                    // record per line in the same order.
                    int i = 0;
                    foreach (string o in m_AxaptaOutput)
                    {
                        m_AxaptaClient = new WSLibrary();
                        // A fresh client is used for each record.
                        m_AxaptaClient.Initialize(m_WSAddress);
                        // If LogType is all, write sent xml to log
                        if (m_LogType == LogType.Conversations) ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.SuccessAudit, "Axapta", "<Web service output :  CreateWeight> ", o, order.Department, order, string.Empty);
                        // Sends one line's record. The answer decides success or failure.
                        string response = m_AxaptaClient.CreateWeight(m_WSUserName, m_WSUserType, m_WSPassword, m_WSCompany, o);
                        // An answer containing "error" (case-sensitive) or "Feil" counts as
                        // failure. The text is thrown, and sending stops; lines already sent keep
                        // their ExportedID.
                        if (response.IndexOf("error") >= 0 | response.IndexOf("Feil") >= 0)
                        {
                            throw new Exception(response);
                        }
                        else
                        {
                            // The export time stamp marks this line as sent.
                            order.Lines[i].ExportedID = DateTime.Now;
                        }
                        // If LogType is all, write recieved xml to log
                        if (m_LogType == LogType.Conversations) ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.SuccessAudit, "Axapta", "<Web service answer :  CreateWeight> " + response, string.Empty, order.Department, order, string.Empty);
                        // Moves to the order line that matches the next queued record.
                        i++;
                    }
                }
                catch (Exception ex)
                {
                    // Logs the failure together with a note naming the weighing's running number,
                    // for the Conversations and Fatal levels.
                    if ((m_LogType == LogType.Conversations) | (m_LogType == LogType.Fatal)) ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Axapta", "<Web service answer :  Axapta error> " + ex.ToString(), "Weighing " + order.DepRunningNo.ToString() + " was not exported!", order.Department, order, string.Empty);
                    // The rethrown message adds "Weighing N was not exported!" on a new line after
                    // the original text.
                    throw new Exception(ex.Message + "\r\n" + "Weighing " + order.DepRunningNo.ToString() + " was not exported!", ex);
                }

                // make notification
                if (!order.ExternalOrder.IsNew)
                {
                    // After every record was accepted, a stored external order moves to
                    // LoadedIntoTOT and listeners are notified.
                    order.ExternalOrder.Processed = ProcessStates.LoadedIntoTOT;
                    order.ExternalOrder.Write();
                    OnNewRemoteOrders();
                }

                // Returns true whenever no exception was thrown, including when the queue was
                // empty.
                return true;
            }
        }

        /// <summary>
        /// Metoda mówi czy przekazana zewnętrzna instrukcja kwalifikuje się do wczytania
        /// This method checks if remote order is qualified for processing
        /// </summary>
        /// <param name="remoteOrderGroupNumber">remote order group nummer</param>
        /// <param name="remoteOrderNumber">remote order nummer</param>
        /// <param name="remoteOrderLineNumber">remote order line nummer</param>
        /// <returns>true is external instruction section is qualifited for processing</returns>
        public override bool CheckRemoteOrder(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            // Call call web service
            m_AxaptaClient = new WSLibrary();
            // One client serves both lookups below, until the product lookups replace it with
            // their own instances.
            m_AxaptaClient.Initialize(m_WSAddress);
            string response = string.Empty;
            string orderType = string.Empty;
            // The field slots are replaced by new field objects, so values from a previously
            // checked order are dropped.
            Fields.Clear();
            BuildFields();
            try
            {
                // If log type is all, write sent xml to log
                if (m_LogType == LogType.Conversations) ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.SuccessAudit, "Axapta", "<Web service output :  TransportationOrder> " + remoteOrderNumber, string.Empty, null, null, string.Empty);

                // The first attempt treats the number as a transportation order. Failures are
                // logged, and only a message containing "Axapta error" aborts; otherwise parsing
                // goes on with an empty answer.
                try
                {

                    // For order 5001 the request is "#TransportationOrder#5001#".
                    response = m_AxaptaClient.GetCustomerData(m_WSUserName, 
                                                               m_WSUserType, 
                                                               m_WSPassword,
                                                               m_WSCompany, 
                                                               "#TransportationOrder#" + remoteOrderNumber + "#");
                    // The order type is set only after the call returned without an exception.
                    orderType = "TransportationOrder";
                    // If log type is all, write recieved xml to log
                    if (m_LogType == LogType.Conversations) ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.SuccessAudit, "Axapta", "<Web service answer :  TransportationOrder " + remoteOrderNumber + "> " + response, string.Empty, null, null, string.Empty);
                }
                catch (Exception ex)
                {
                    // If log type is all or fatal, write exception to log
                    if (m_LogType != LogType.None)  ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Axapta", "<Web service output :  TransportationOrder " + remoteOrderNumber + "> " + ex.Message, string.Empty, null, null, string.Empty);
                    if (ex.Message.IndexOf("Axapta error") >= 0) throw new Exception(ex.Message);
                }
                // The answer is cut into five consecutive sections by their marker names, and each
                // section is split on tabs.
                string customerOutput = GetSubData(response, "CustTable", "Tra_CustTable");
                string[] customerData = customerOutput.Split('\t');
                string transportationOutput = GetSubData(response, "Tra_CustTable", "Tra_Anlegg");
                string[] transportationData = transportationOutput.Split('\t');
                string plantOutput = GetSubData(response, "Tra_Anlegg", "Trc_ContainerUtleie");
                string[] plantData = plantOutput.Split('\t');
                string placementOutput = GetSubData(response, "Trc_ContainerUtleie", "Trc_ContainerHistorikk");
                string[] placementData = placementOutput.Split('\t');
                // The history section has no end marker and runs to the end of the answer.
                string historyOutput = GetSubData(response, "Trc_ContainerHistorikk", string.Empty);
                string[] historyData = historyOutput.Split('\t');
                // Each section must reach a minimum item count. An empty or failed answer gives
                // one-item arrays, which fail the test and lead to the customer order attempt.
                bool weAreReady = (customerData.Length >= 140 & transportationData.Length >= 44 & plantData.Length >= 49 & placementData.Length >= 130 & historyData.Length >= 100);
                if (!weAreReady)
                {
                    try
                    {
                        // The second attempt asks for the same number as a customer order, for
                        // example "#CustomerOrder#5001#".
                        response = m_AxaptaClient.GetCustomerData(m_WSUserName, 
                                                                   m_WSUserType, 
                                                                   m_WSPassword,
                                                                   m_WSCompany, 
                                                                   "#CustomerOrder#" + remoteOrderNumber + "#");
                        // The type changes only if this call returns. If it throws without "Axapta
                        // error", the earlier answer and type stay in use.
                        orderType = "CustomerOrder";
                        // If log type is all, write recieved xml to log
                        if (m_LogType == LogType.Conversations) ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.SuccessAudit, "Axapta", "<Web service answer :  CustomerOrder " + remoteOrderNumber + "> " + response, string.Empty, null, null, string.Empty);
                    }
                    catch (Exception exx)
                    {
                        // If log type is all or fatal, write exception to log
                        if (m_LogType != LogType.None) ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Axapta", "<Web service output : CustomerOrder " + remoteOrderNumber + "> " + exx.Message, string.Empty, null, null, string.Empty);
                        // A customer order error containing "Axapta error" ends the check with
                        // false instead of an exception.
                        if (exx.Message.IndexOf("Axapta error") >= 0) return false;
                    }

                    // If log type is all, write recieved xml to log
                    if (m_LogType == LogType.Conversations) ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Axapta", "<Web service answer : CustomerOrder> " + response, string.Empty, null, null, string.Empty);
                    //Feil 4;Ordren har feil i sitt innhold som det ikke er mulig å veie på.
                    if (response.IndexOf("error") >= 0 | response.IndexOf("Feil") >= 0) throw new Exception(response);
                    // The answer is parsed again with four sections; the placement section now
                    // runs to the end. historyData keeps its values from the first answer.
                    customerOutput = GetSubData(response, "CustTable", "Tra_CustTable");
                    customerData = customerOutput.Split('\t');
                    transportationOutput = GetSubData(response, "Tra_CustTable", "Tra_Anlegg");
                    transportationData = transportationOutput.Split('\t');
                    plantOutput = GetSubData(response, "Tra_Anlegg", "Trc_ContainerUtleie");
                    plantData = plantOutput.Split('\t');
                    placementOutput = GetSubData(response, "Trc_ContainerUtleie", "");
                    placementData = placementOutput.Split('\t');
                    // Readiness now ignores history data, so the item counts decide on the first
                    // four sections alone.
                    weAreReady = (customerData.Length >= 140 & transportationData.Length >= 44 & plantData.Length >= 49 & placementData.Length >= 130);
                }
                // The same credit rule as in ClientCreditOK, guarded by the item count. An
                // exception is thrown before anything is stored.
                if (customerData.Length > 12 && customerData[12].ToLower() != "no" &
                    customerData[12].ToLower() != "nej" &
                    customerData[12].ToLower() != "nei")
                    throw new Exception("CustomerCredit");
                if (weAreReady)
                {
                    // From here on, the slots are filled from the parsed sections and then saved.
                    this[RemoteOrderFields.OrderNo].FieldValue = remoteOrderNumber;
                    this[RemoteOrderFields.OrderComments].FieldValue = orderType;
                    // --Payment type                                
                    this[RemoteOrderFields.Payment].FieldValue = "N";                                                // Is not supported now      
                    // From plant data
                    // --Client
                    this[RemoteOrderFields.ClientRefNo].FieldValue = customerData[0].Trim();
                    // The customer name is taken as is; WriteToDatabase later cuts it to 30
                    // characters.
                    this[RemoteOrderFields.ClientName].FieldValue = customerData[1];
                    string[] adres = customerData[79].Split('\r');
                    this[RemoteOrderFields.ClientAddress1].FieldValue = adres[0];
                    this[RemoteOrderFields.ClientAddress2].FieldValue = (adres.Length > 1) ? adres[1] : string.Empty;
                    this[RemoteOrderFields.ClientPostOffice].FieldValue = customerData[78];
                    this[RemoteOrderFields.ClientPostNo].FieldValue = customerData[34];
                    this[RemoteOrderFields.ClientPhone].FieldValue = customerData[3];
                    this[RemoteOrderFields.ClientFax].FieldValue = customerData[4];
                    this[RemoteOrderFields.ClientEmail].FieldValue = customerData[38];
                    this[RemoteOrderFields.ClientWWW].FieldValue = customerData[37];
                    this[RemoteOrderFields.ClientBetBet].FieldValue = customerData[11];
                    this[RemoteOrderFields.ClientOrgNo].FieldValue = customerData[27];
                    // --ClientProject               
                    this[RemoteOrderFields.ClientProjectRefNo].FieldValue = plantData[1];
                    this[RemoteOrderFields.ClientProjectName].FieldValue = plantData[2];
                    this[RemoteOrderFields.ClientProjectEmail].FieldValue = plantData[20];
                    // Two plant items are joined with a single space to form the project address
                    // line.
                    this[RemoteOrderFields.ClientProjectAddress1].FieldValue = plantData[13] + " " + plantData[14];
                    // The county number stored here is later kept in the Transport column and
                    // checked against PostCodes in ProcessOtherInputFields.
                    this[RemoteOrderFields.CountyNo].FieldValue = plantData[18];
                    this[RemoteOrderFields.ClientProjectType].FieldValue = plantData[41];
                    // From history data
                    try
                    {
                        // --Product    
                        if (historyData[78].Length > 0) this[RemoteOrderFields.ProductRefNo].FieldValue = historyData[78];
                        else this[RemoteOrderFields.ProductRefNo].FieldValue = historyData[44];
                        // The product group and name are fetched only when a product number was
                        // found. The product number is taken from history item 78 when it is
                        // non-empty, otherwise item 44.
                        if (this[RemoteOrderFields.ProductRefNo].FieldValue.Length > 0)
                        {
                            // Each lookup returns an empty string when its call fails, so the
                            // order is still stored without that value.
                            this[RemoteOrderFields.ProductGroup].FieldValue = GetProductGroup(this[RemoteOrderFields.ProductRefNo].FieldValue); //Varegruppe
                            this[RemoteOrderFields.ProductName].FieldValue = GetProductName(this[RemoteOrderFields.ProductRefNo].FieldValue);
                        }
                        // --Additional info                    
                        this[RemoteOrderFields.LineComments].FieldValue = placementData[1];
                    }
                    catch
                    {
                    }

                    // The slots are stored as an ExternalOrder row that ProcessInput can find
                    // later.
                    WriteToDatabase();
                    // True only after the row was written. When neither answer reached the item
                    // counts, false is returned and nothing is stored.
                    return true;
                }
                else
                    return false;
            }
            catch (Exception x)
            {
                // Logs the full exception for the Conversations and Fatal levels, then rethrows
                // with the original message and inner exception.
                if ((m_LogType == LogType.Conversations) | (m_LogType == LogType.Fatal)) ManagerLibrary.LogEventIntoDatabase(EventLogEntryType.Error, "Axapta", "<Web service answer :  Axapta error> " + x.ToString(), string.Empty, null, null, string.Empty);
                throw new Exception(x.Message, x);
            }
        }

        /// <summary>
        /// Metoda zapisuje dane do Bazy
        /// </summary>
        private void WriteToDatabase()
        {
            // A new ExternalOrder object is filled from the current slots and written on each
            // call.
            ExternalOrder externalOrder = new ExternalOrder();
            // Status "N" and info "1" are the values ProcessInput filters on.
            externalOrder.RecordStatus = "N";
            externalOrder.RecordInfo = "1";
            externalOrder.OrderComments = this[RemoteOrderFields.OrderComments].FieldValueTrimmed;
            externalOrder.LineComments = this[RemoteOrderFields.LineComments].FieldValueTrimmed;
            // The group order number and the order number get the same value.
            externalOrder.GroupOrderNo = externalOrder.OrderNo = this[RemoteOrderFields.OrderNo].FieldValueTrimmed;
            // Numeric columns are converted only when ROLibrary.NumericValue reports a non-zero
            // value, so they keep their default otherwise. Convert.ToInt32 still throws for text
            // outside the int range.
            if (ROLibrary.NumericValue(this[RemoteOrderFields.ClientRefNo].FieldValueTrimmed) != 0) externalOrder.ClientRefNo = Convert.ToInt32(this[RemoteOrderFields.ClientRefNo].FieldValueTrimmed);
            // Name and both address lines are cut to 30 characters by TrimTo.
            externalOrder.ClientName = TrimTo(this[RemoteOrderFields.ClientName].FieldValueTrimmed, 30);
            externalOrder.ClientAddress1 = TrimTo(this[RemoteOrderFields.ClientAddress1].FieldValueTrimmed, 30);
            externalOrder.ClientAddress2 = TrimTo(this[RemoteOrderFields.ClientAddress2].FieldValueTrimmed, 30);
            // Post, phone and e-mail values are stored as trimmed text without any length cut.
            externalOrder.ClientPostNo = this[RemoteOrderFields.ClientPostNo].FieldValueTrimmed;
            externalOrder.ClientPostOffice = this[RemoteOrderFields.ClientPostOffice].FieldValueTrimmed;
            externalOrder.ClientPhone = this[RemoteOrderFields.ClientPhone].FieldValueTrimmed;
            externalOrder.ClientEmail = this[RemoteOrderFields.ClientEmail].FieldValueTrimmed;
            if (ROLibrary.NumericValue(this[RemoteOrderFields.ClientProjectRefNo].FieldValueTrimmed) != 0) externalOrder.ClientProjectRefNo = Convert.ToInt32(this[RemoteOrderFields.ClientProjectRefNo].FieldValueTrimmed);
            externalOrder.ClientProjectName = this[RemoteOrderFields.ClientProjectName].FieldValueTrimmed;
            externalOrder.ClientProjectEmail = this[RemoteOrderFields.ClientProjectEmail].FieldValueTrimmed;
            externalOrder.ClientProjectType = this[RemoteOrderFields.ClientProjectType].FieldValueTrimmed;
            // The product reference follows the same numeric rule as the client reference.
            if (ROLibrary.NumericValue(this[RemoteOrderFields.ProductRefNo].FieldValueTrimmed) != 0) externalOrder.ProductRefNo = Convert.ToInt32(this[RemoteOrderFields.ProductRefNo].FieldValueTrimmed);
            externalOrder.ProductName = this[RemoteOrderFields.ProductName].FieldValueTrimmed;
            // The county number is stored in the Transport column, where ProcessInput reads it
            // back into the county slot.
            externalOrder.Transport = this[RemoteOrderFields.CountyNo].FieldValueTrimmed;
            // Saves the row; the slots keep their values afterwards.
            externalOrder.Write();
        }

        /// <summary>
        /// Method for getting id of previous order for client with project
        /// </summary>
        /// <param name="order"></param>
        /// <returns>if of previous order</returns>
        private string GetPreviousOrderForClientAndProject(Order order)
        {
            return Engine.ExtecuteSQLReturnResult("SELECT TOP 1 OrderNo FROM ExternalOrders WHERE ClientRefNo = " + order.Client.RefNo.ToString() + " AND ClientProjectRefNo = " + order.Project.RefNo.ToString() + "ORDER BY ID DESC");
        }

        #endregion
    }
}
