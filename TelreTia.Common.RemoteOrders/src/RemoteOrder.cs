/*
 * Base class for interfaces that exchange weighing orders with an outside system. On import, a
 * derived class fills the named field values from its input, and this class turns them into an
 * Order with one line, looking up or creating the vehicle, client, supplier, their projects and
 * the product in the database. On export, it copies the weights and times of an order's first line
 * into fields for the derived class to write out. ReadRemoteOrder drives the import and
 * WriteRemoteOrder drives the export; both keep the current order in m_Order, which the Process
 * steps read. Helpers build CSV-quoted client and product names from department settings and
 * append lines to a dated log file.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.RemoteOrders
{
    public abstract class RemoteOrder : IDisposable
    {
        #region Global variables
        /// <summary>
        /// Holds the RemoteOrderField objects that the indexer searches. Derived classes reach it
        /// through the protected Fields property, and ReadRemoteOrder locks on this same object.
        /// </summary>
        private Queue m_Fields = new Queue();
        private string m_WorkingPath = string.Empty;
        private string m_WorkingPathEx = string.Empty;
        private string m_LawPath = string.Empty;
        /// <summary>
        /// Format strings used by ProcessOrder when it turns weights and times into text. Both stay
        /// empty unless a caller sets them, and an empty format makes ToString use its general
        /// form.
        /// </summary>
        private string m_DateTimeFormat = string.Empty;
        private string m_WeightsFormat = string.Empty;
        private string m_InExtension;
        private string m_OutExtension;
        /// <summary>
        /// The order being read or written. ReadRemoteOrder replaces it with a new order and
        /// WriteRemoteOrder replaces it with the given one, and every Process step works on
        /// whatever it holds at that moment, so one instance handles one order at a time.
        /// </summary>
        private BusinessObjects.Order m_Order = null;
        private BusinessObjects.Unit m_RemoteOrderUnit = null;
        /// <summary>
        /// Set only by the department constructor; when it is null, ReadRemoteOrder gives the new
        /// order BOLibrary's current department instead.
        /// </summary>
        private BusinessObjects.Department m_Department = null;
        private bool m_LogAll = false;
        private bool m_ImportLocally = false;
        private bool m_ProcessPrimaryData = false;
        private bool m_ExportOnlySelected = false;
        private bool m_ExportOnlyExternal = false;
        private bool m_ExportCashWeighings = true;
        private bool m_AllowExportNotExported = true;
        private bool m_UseInternalOrders = false;
        private bool m_ForceExport = false;
        private string QUOTE = "\"";
        private string ESCAPED_QUOTE = "\"\"";
        /// <summary>
        /// CSV-style quoting used by Escape: double quotes inside a value are doubled, and a value
        /// containing a comma, a double quote or a line feed is wrapped in double quotes.
        /// </summary>
        private char[] CHARACTERS_THAT_MUST_BE_QUOTED = { ',', '"', '\n' };        
        public bool DetailedLog = false;
        public string ExportParameters { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// Calls the abstract BuildFields from the base constructor, so the override runs before
        /// any derived constructor body. It can use derived field initializers, but not values that
        /// a derived constructor assigns.
        /// </summary>
        public RemoteOrder()
        {
            BuildFields();
        }

        /// <summary>
        /// Runs the parameterless constructor first, so the fields already exist when the interface
        /// paths and export flags are loaded. The department must not be null, because its ID is
        /// read at once.
        /// </summary>
        public RemoteOrder(BusinessObjects.Department department, bool importLocally) : this()
        {
            m_Department = department;
            m_ImportLocally = importLocally;
            m_WorkingPath = DBEngine.Engine.GetDBSettings(m_Department.ID, "InterfacePath", "");
            m_WorkingPathEx = DBEngine.Engine.GetDBSettings(m_Department.ID, "InterfacePathEx", "");
            m_LawPath = DBEngine.Engine.GetDBSettings(m_Department.ID, "LawExportPath", "");
            // Each flag is on only when the stored text is exactly "1"; any other stored value
            // turns it off, and a missing setting takes the default given in the call.
            m_ExportOnlySelected = DBEngine.Engine.GetDBSettings(m_Department.ID, "ExportOnlySelected", "0") == "1";
            m_ExportCashWeighings = DBEngine.Engine.GetDBSettings(m_Department.ID, "ExportCashWeighings", "1") == "1"; ;
            m_ExportOnlyExternal = DBEngine.Engine.GetDBSettings(m_Department.ID, "ExportOnlyExternal", "0") == "1";
            ExportParameters = DBEngine.Engine.GetDBSettings(m_Department.ID, "ExportParameters", string.Empty);
        }

        /// <summary>
        /// The finalizer calls the derived Dispose, so an override can run from the finalizer
        /// thread as well as from callers and has to cope with being called more than once.
        /// </summary>
        ~RemoteOrder()
        {
            this.Dispose();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Looks a field up by name with a linear scan of the queue and returns the first field
        /// whose FieldName matches, so a duplicate name added later is never found.
        /// </summary>
        public RemoteOrderField this[RemoteOrderFields fieldName] 
        {
            get
            {
                foreach (RemoteOrderField field in this.Fields)
                {
                    if (field.FieldName == fieldName) return field;
                }
                // When no field has the name, a new RemoteOrderField is created with the arguments
                // shown and returned, but it is not added to Fields. Reading it gives whatever a
                // new field holds, and a value assigned to it is not seen by later lookups.
                return new RemoteOrderField(fieldName, 1);
            } 
        }        
        public string WorkingPath
        {
            get { return m_WorkingPath; }
            set { m_WorkingPath = value; }
        }
        public string LawPath
        {
            get { return m_LawPath; }
            set { m_LawPath = value; }
        }
        public string WorkingPathEx
        {
            get { return m_WorkingPathEx; }
            set { m_WorkingPathEx = value; }
        }
        public string InExtension
        {
            get { return m_InExtension; }
            set { m_InExtension = value; }
        }
        public string OutExtension
        {
            get { return m_OutExtension; }
            set { m_OutExtension = value; }
        }
        public bool ImportLocally
        {
            get { return this.m_ImportLocally; }
            set { this.m_ImportLocally = value; }
        }
        public BusinessObjects.Unit RemoteOrderUnit
        {
            get { return this.m_RemoteOrderUnit; }
            set { this.m_RemoteOrderUnit = value; }
        }
        public string DateTimeFormat
        {
            get { return this.m_DateTimeFormat; }
            set { this.m_DateTimeFormat = value; }
        }
        public string WeightsFormat
        {
            get { return this.m_WeightsFormat; }
            set { this.m_WeightsFormat = value; }
        }
        public bool LogAll
        {
            get { return this.m_LogAll; }
            set { this.m_LogAll = value; }
        }
        protected Queue Fields
        {
            get { return this.m_Fields; }
            set { this.m_Fields = value; }
        }
        public BusinessObjects.Order Order
        {
            get { return this.m_Order; }
            set { this.m_Order = value; }
        }
        public bool ProcessPrimaryData
        {
            get { return this.m_ProcessPrimaryData; }
            set { this.m_ProcessPrimaryData = value; }
        }
        public bool ExportOnlySelected
        {
            get { return this.m_ExportOnlySelected; }
            set { this.m_ExportOnlySelected = value; }
        }
        public bool ExportOnlyExternal
        {
            get { return this.m_ExportOnlyExternal; }
            set { this.m_ExportOnlyExternal = value; }
        }
        public bool ExportCashWeighings
        {
            get { return this.m_ExportCashWeighings; }
            set { this.m_ExportCashWeighings = value; }
        }
        public bool AllowExportNotExported
        {
            get { return this.m_AllowExportNotExported; }
            set { this.m_AllowExportNotExported = value; }
        }
        public bool UseInternalOrders
        {
            get { return this.m_UseInternalOrders; }
            set { this.m_UseInternalOrders = value; }
        }
        public bool ForceExport
        {
            get { return this.m_ForceExport; }
            set { this.m_ForceExport = value; }
        }
        #endregion

        #region Main methods
        public abstract void ReadRemoteOrders();

        /// <summary>
        /// The base version reports false for every order number; interfaces that can check the
        /// remote system override it.
        /// </summary>
        public virtual bool CheckRemoteOrder(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            return false;
        }

        /// <summary>
        /// Builds a complete Order from one remote order identified by group, order and line
        /// numbers, or returns null when any step fails.
        /// </summary>
        public BusinessObjects.Order ReadRemoteOrder(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber)
        {
            // The field values are filled and read under the lock on Fields, so a timer import
            // that takes the same lock cannot clear them in between.
            lock (Fields)
            try
            {
                // The Process steps below read their values through the indexer, so ProcessInput
                // is where a derived class has to set the field values for these numbers. The
                // ExternalOrder it returns is attached to the new order unchanged.
                BusinessObjects.ExternalOrder externalOrder = ProcessInput(remoteOrderGroupNumber, remoteOrderNumber, remoteOrderLineNumber);
                m_Order = new BusinessObjects.Order();
                // The instance's own department is preferred; the current department is the
                // fallback.
                m_Order.Department = this.m_Department != null ? this.m_Department : BusinessObjects.BOLibrary.CurrentDepartment;
                m_Order.ExternalOrder = externalOrder;

                // Every imported order gets exactly one line, with weighing number 1, the
                // database's unit and calculation formula 0. ProcessProduct later attaches the
                // product to this line through Lines[0].
                BusinessObjects.OrderLine orderLine = new BusinessObjects.OrderLine();
                orderLine.WheighingNo = 1;
                orderLine.Unit = BusinessObjects.BOLibrary.DatabaseMU;
                orderLine.Order = m_Order;
                orderLine.CalcFormula = 0;
                m_Order.Lines.AddLine(orderLine);

                // The order of these calls matters. The two project steps read m_Order.Client and
                // m_Order.Supplier, which ProcessClient and ProcessSupplier set, so the clients
                // must come first. m_Order is already set here, so the Order == null branches in
                // the steps do not apply on this path.
                ProcessVehicle();
                ProcessClient();
                ProcessClientProject();
                ProcessSupplier();
                ProcessSupplierProject();
                ProcessProduct();
                // Hook for derived classes to copy further field values onto the order before it
                // is returned.
                ProcessOtherInputFields(m_Order);                
                return m_Order;
            }
            catch (Exception)
            {
                // Any exception from ProcessInput or a Process step, such as a Convert failure on
                // a reference number or a database error, makes the method return null without
                // logging, so callers must test the result.
                return null;
            }            
        }

        /// <summary>
        /// Export path: the given order becomes m_Order, ProcessOrder and the derived
        /// ProcessOtherOutputFields fill the fields, and ProcessOutput then writes them. Unlike
        /// ReadRemoteOrder, this method takes no lock on Fields.
        /// </summary>
        public void WriteRemoteOrder(BusinessObjects.Order order)
        {
            m_Order = order;
            ProcessOrder();
            ProcessOtherOutputFields();
            ProcessOutput();
        }
        #endregion

        #region Events
        /// <summary>
        /// These hooks return fixed defaults in the base class: false for reading external data and
        /// for deletion, and true for starting and ending a weighing, for the credit check and for
        /// permission to edit. Derived classes override the ones their interface needs.
        /// </summary>
        public virtual bool WeighingReadExternalData(BusinessObjects.Order order)
        {
            return false;
        }

        public virtual bool WeighingDeleted(BusinessObjects.Order order)
        {
            return false;
        }

        public virtual bool StartWeighing(BusinessObjects.Order order)
        {
            return true;
        }

        public virtual bool EndWeighing(BusinessObjects.Order order)
        {
            return true;
        }

        public virtual bool ClientCreditOK(BusinessObjects.Order order)
        {
            return true;
        }

        public virtual bool CanEditWeighing(BusinessObjects.Order order)
        {
            return true;
        }        
        #endregion

        #region Export process
        public virtual void StartProcessPrimaryData()
        {

        }
        #endregion

        #region ADA - Accounting Data Archivation
        /// <summary>
        /// The base versions export nothing and return 0, and the undo does nothing; derived
        /// classes that write accounting transactions override them.
        /// </summary>
        public virtual int ExportTransactions(BusinessObjects.Department department, DateTime dateFrom, DateTime dateTo, int exportedID)
        {
            return 0;
        }

        public virtual int ExportTransactionsWithIDs(BusinessObjects.Department department, DateTime dateFrom, DateTime dateTo, int exportedID, string IDs, int userId)
        {
            return 0;
        }

        public virtual void UndoExportTransactions(int exportedID)
        {
            
        }

        /// <summary>
        /// Picks the exported client name according to the current department's GetClientNamesFrom
        /// setting, not this instance's department. The Fax2 and Address1 modes show a modal
        /// warning box and return an empty string when the source field is empty, so an export
        /// continues with a blank name.
        /// </summary>
        public virtual string GetClientName(BusinessObjects.Client client, BusinessObjects.Project project)
        {
            // TrimEnd runs after Escape, so trailing spaces are removed only when the value was
            // not wrapped in quotes. For example, "A,B  " stays quoted with its inner spaces kept.
            if (BusinessObjects.BOLibrary.CurrentDepartment.GetClientNamesFrom == BusinessObjects.GetClientNamesFrom.GetClientNamesFromFax2)
            {
                if (client.Fax2 == string.Empty)
                {
                    MessageBox.Show("Warning: \n" + client.Name + " has an empty Fax2 field.  \nPlease populate and regenerate export.");
                    return string.Empty;
                }
                else 
                    return this.Escape(client.Fax2).TrimEnd();
            }
            else if (BusinessObjects.BOLibrary.CurrentDepartment.GetClientNamesFrom == BusinessObjects.GetClientNamesFrom.GetClientNamesFromAddress1)
            {
                if (client.Address1 == string.Empty)
                {
                    MessageBox.Show("Warning: \n" + client.Name + " has an empty Address1 field.  \nPlease populate and regenerate export.");
                    return string.Empty;
                }
                else
                    return this.Escape(client.Address1).TrimEnd();
            }
            else if (BusinessObjects.BOLibrary.CurrentDepartment.GetClientNamesFrom == BusinessObjects.GetClientNamesFrom.GetClientNamesFromNameAndProject)
            {
                // Name-and-project mode uses only the client name when there is no project or its
                // ID is 0. Otherwise both parts are trimmed and joined with a colon before
                // escaping, so Acme and Site A give Acme:Site A.
                if (project == null || project.ID == 0)
                    return this.Escape(client.Name).TrimEnd();
                else return this.Escape(client.Name.TrimEnd() + ":" + project.Name.TrimEnd());
            }
            else if (BusinessObjects.BOLibrary.CurrentDepartment.GetClientNamesFrom == BusinessObjects.GetClientNamesFrom.GetClientNamesFromRefNo)
                return this.Escape(client.RefNo.ToString());
            else
                return this.Escape(client.Name).TrimEnd();
        }

        /// <summary>
        /// Chooses the exported product name by the current department's GetProductNamesFrom
        /// setting. The AccountNo and Remarks modes warn and return an empty string when the field
        /// is blank.
        /// </summary>
        public virtual string GetProductName(BusinessObjects.Product product)
        {
            if (BusinessObjects.BOLibrary.CurrentDepartment.GetProductNamesFrom == BusinessObjects.GetProductNamesFrom.GetProductNamesFromAccountNo)
            {
                if (product.AccountNo == string.Empty)
                {
                    MessageBox.Show("Warning: \n" + product.Name + " has an empty Account field.  \nPlease populate and regenerate export.");
                    return string.Empty;
                }
                else
                    return this.Escape(product.AccountNo).TrimEnd();
            }
            else if (BusinessObjects.BOLibrary.CurrentDepartment.GetProductNamesFrom == BusinessObjects.GetProductNamesFrom.GetProductNamesFromGroup)
                return this.Escape(product.ProductGroup.Name.TrimEnd() + ":" + product.Name.TrimEnd());
            else if (BusinessObjects.BOLibrary.CurrentDepartment.GetProductNamesFrom == BusinessObjects.GetProductNamesFrom.GetProductNamesFromType)
                return this.Escape(product.ProductType.Name.TrimEnd() + ":" + product.Name.TrimEnd());
            else if (BusinessObjects.BOLibrary.CurrentDepartment.GetProductNamesFrom == BusinessObjects.GetProductNamesFrom.GetProductNamesFromRemarks)
            {
                if (product.Remarks == string.Empty)
                {
                    MessageBox.Show("Warning: \n" + product.Name + " has an empty Remarks field.  \nPlease populate and regenerate export.");
                    return string.Empty;
                }
                else
                    return this.Escape(product.Remarks).TrimEnd();
            }
            else if (BusinessObjects.BOLibrary.CurrentDepartment.GetProductNamesFrom == BusinessObjects.GetProductNamesFrom.GetProductNamesFromRefNo)
                return this.Escape(product.RefNo.ToString());
            else
                return this.Escape(product.Name).TrimEnd();
        }

        /// <summary>
        /// Reads the ARAccount application setting for the current department. An empty value falls
        /// back to the text "Accounts Receivable", and a set value is only trimmed, not escaped.
        /// </summary>
        public virtual string GetAccountsReceivableAccount()
        {
            string accountsReceivableAccount = BusinessObjects.DBAccess.GetAppSetting("ARAccount", string.Empty, null,
                BOLibrary.CurrentDepartment, null).Value.ToString();
            return accountsReceivableAccount == string.Empty ? "Accounts Receivable" : accountsReceivableAccount.TrimEnd();
        }

        #endregion

        #region Auxiliary methods
        /// <summary>
        /// Steps each derived interface must supply. BuildFields runs from the constructor,
        /// ProcessInput runs first in ReadRemoteOrder and supplies the field values, and
        /// ProcessOutput runs last in WriteRemoteOrder.
        /// </summary>
        protected abstract void BuildFields();
        protected abstract BusinessObjects.ExternalOrder ProcessInput(string remoteOrderGroupNumber, string remoteOrderNumber, string remoteOrderLineNumber);
        protected abstract void ProcessOutput();

        /// <summary>
        /// Widens the range of the first and last invoice numbers an export writes, which
        /// RegisterExportTransactions stores with AutoAssignInvoiceNumbers. A number that is not
        /// numeric leaves the range as it is.
        /// </summary>
        protected static void AddToInvoiceRange(string invoiceNumber, ref int first, ref int last)
        {
            int invoiceNbr;
            if (!int.TryParse(invoiceNumber, out invoiceNbr)) return;
            // first takes a numeric invoice only while it is still 0, and last takes every numeric
            // one, so the range follows the order of calls rather than the smallest and largest
            // values. Starting from 0 and 0, the inputs 105, abc, 110 and 108 give first 105 and
            // last 108.
            if (first == 0)
                first = invoiceNbr;
            last = invoiceNbr;
        }

        /// <summary>
        /// Finds or creates the vehicle named by the input, writes it and puts it on the order; it
        /// does nothing when neither a ref number nor a registration number was given.
        /// </summary>
        protected virtual void ProcessVehicle()
        {

            //If refno and regNo null do not create a vehicle
            if (string.IsNullOrEmpty(this[RemoteOrderFields.VehicleRefNo].FieldValueTrimmed) & string.IsNullOrEmpty(this[RemoteOrderFields.VehicleRegNo].FieldValueTrimmed))
                return;

            // A nonzero numeric ref number is the search key; otherwise the registration is
            // matched with spaces and hyphens removed on both sides. Input AB 12-345 therefore
            // matches a stored AB-12 345, and single quotes are doubled to keep the SQL literal
            // intact.
            BusinessObjects.GenericCollection vehiclesCollection = new BusinessObjects.GenericCollection("Vehicles");
            //if refno > 0 search by refno, otherwise by regNo
            if (!string.IsNullOrEmpty(this[RemoteOrderFields.VehicleRefNo].FieldValueTrimmed) && ROLibrary.NumericValue(this[RemoteOrderFields.VehicleRefNo].FieldValueTrimmed) != 0)
                vehiclesCollection.Criteria = "RecordDeleted = 0 AND RefNo = " + ROLibrary.NumericValue(this[RemoteOrderFields.VehicleRefNo].FieldValueTrimmed).ToString();
            else
                vehiclesCollection.Criteria = "RecordDeleted = 0 AND replace(replace(regno, ' ', ''), '-', '') = '" + this[RemoteOrderFields.VehicleRegNo].FieldValueTrimmed.Replace(" ", "").Replace("-", "").Replace("'", "''") + "'";

            // Every lookup is limited to one company: the order department's company when an order
            // is set, otherwise the current department's company.
            vehiclesCollection.Criteria += " AND CompanyID = " + (this.Order == null ? BusinessObjects.BOLibrary.CurrentDepartment.Company.ID : this.Order.Department.Company.ID);
            vehiclesCollection.ReadCollection();
            BusinessObjects.Vehicle vehicle = null;


            // When several vehicles match, the first row read is used.
            if (vehiclesCollection.Count > 0)
                vehicle = (BusinessObjects.Vehicle)vehiclesCollection[0];
            else
            {
                vehicle = new BusinessObjects.Vehicle();
                if (!string.IsNullOrEmpty(this[RemoteOrderFields.VehicleRefNo].FieldValueTrimmed) && ROLibrary.NumericValue(this[RemoteOrderFields.VehicleRefNo].FieldValueTrimmed) != 0)
                    vehicle.RefNo = Convert.ToInt32(this[RemoteOrderFields.VehicleRefNo].FieldValueTrimmed);
                else
                    //Dont know why but this is what was done before, it does absolutly nothing
                    vehicle.RefNo = vehicle.RefNo;
                
                // A new vehicle without a registration is stored as ???.
                vehicle.RegNo = string.IsNullOrEmpty(this[RemoteOrderFields.VehicleRegNo].FieldValueTrimmed) ? "???" : this[RemoteOrderFields.VehicleRegNo].FieldValueTrimmed;
                // A new vehicle belongs to BOLibrary.CurrentCompany, even though the lookup above
                // used the order department's company.
                vehicle.Company = BusinessObjects.BOLibrary.CurrentCompany;
                // UseSubRecords is on only when there is an order and the department's
                // UseFastTaraByDefault setting, whose default is "1", equals "1".
                vehicle.UseSubRecords = (m_Order != null && BusinessObjects.DBAccess.GetAppSetting("UseFastTaraByDefault", "1",
                    null, this.m_Order.Department, null).Value == "1");

                // Get Vehicle Group for this Company
                BusinessObjects.GenericCollection vehicleGroupsCollection = new BusinessObjects.GenericCollection("VehicleGroups");
                // The first vehicle group of the company becomes the default group; with none, the
                // group is left unset.
                vehicleGroupsCollection.Criteria = "RecordDeleted = 0 AND CompanyID = " + (Order == null ? BOLibrary.CurrentDepartment.Company.ID : Order.Department.Company.ID);
                vehicleGroupsCollection.ReadCollection();
                if (vehicleGroupsCollection.Count > 0)
                    vehicle.VehicleGroup = vehicleGroupsCollection[0] as BusinessObjects.VehicleGroup;
            }
            
            // The driver name overwrites the vehicle's Name on every import, for found and new
            // vehicles alike, even when the input is empty.
            vehicle.Name = this[RemoteOrderFields.DriverName].FieldValueTrimmed;
              
            vehicle.Write();
            if (m_Order != null) m_Order.Vehicle = vehicle;
        }

        /// <summary>
        /// Finds or creates the client by ref number within the company, updates it from the
        /// non-empty input fields, writes it and puts it on the order.
        /// </summary>
        protected virtual void ProcessClient()
        {
            string clientRefNo = this[RemoteOrderFields.ClientRefNo].FieldValueTrimmed;
            // A ref number whose numeric value is 0, which includes an empty field, skips the
            // client entirely.
            if (ROLibrary.NumericLongValue(clientRefNo) == 0) return;

            BusinessObjects.GenericCollection clientsCollection = new BusinessObjects.GenericCollection("Clients");
            // The ref number is compared as quoted text, with single quotes doubled so the
            // criteria stays one SQL string literal.
            clientsCollection.Criteria = "RecordDeleted = 0 AND CompanyID = " + (Order == null ? BOLibrary.CurrentDepartment.Company.ID : Order.Department.Company.ID) + " AND RefNo = '" + clientRefNo.Replace("'", "''") + "'";
            clientsCollection.ReadCollection();
            BusinessObjects.Client client = null;

            if (clientsCollection.Count > 0)
                client = (BusinessObjects.Client)clientsCollection[0];
            else
            {
                client = new BusinessObjects.Client();
                // The RefNo column type decides the conversion: BigInt uses Convert.ToInt64,
                // anything else Convert.ToInt32. Either throws on text that is not an integer, and
                // Int32 overflows on values such as 3000000000; ReadRemoteOrder turns that into a
                // null result.
                if (client["RefNo"].ColumnType == System.Data.SqlDbType.BigInt)
                    client.RefNo = Convert.ToInt64(this[RemoteOrderFields.ClientRefNo].FieldValueTrimmed);
                else
                    client.RefNo = Convert.ToInt32(this[RemoteOrderFields.ClientRefNo].FieldValueTrimmed);
                // A new client without a name is stored as ???.
                client.Name = string.IsNullOrEmpty(this[RemoteOrderFields.ClientName].FieldValueTrimmed) ? "???" : this[RemoteOrderFields.ClientName].FieldValueTrimmed;
                client.Payment = false;
                client.ClientType = BusinessObjects.ClientType.Client;
                // The order department's company is used when it is already saved; otherwise the
                // client goes to the current company.
                client.Company = m_Order != null && !m_Order.Department.Company.IsNew
                    ? m_Order.Department.Company
                    : BOLibrary.CurrentCompany;
                // Get Client Group for this Company
                BusinessObjects.GenericCollection clientGroupsCollection = new BusinessObjects.GenericCollection("ClientGroups");
                clientGroupsCollection.Criteria = "RecordDeleted = 0 AND CompanyID = " + (Order == null ? BOLibrary.CurrentDepartment.Company.ID : Order.Department.Company.ID);
                clientGroupsCollection.ReadCollection();
                if (clientGroupsCollection.Count > 0)
                    client.ClientGroup = clientGroupsCollection[0] as BusinessObjects.ClientGroup;
            }
            // Name, addresses and email are overwritten only when the input has a value, so blank
            // input fields never erase stored data.
            if (!string.IsNullOrEmpty(this[RemoteOrderFields.ClientName].FieldValueTrimmed)) client.Name = this[RemoteOrderFields.ClientName].FieldValueTrimmed;
            if (!string.IsNullOrEmpty(this[RemoteOrderFields.ClientAddress1].FieldValueTrimmed)) client.Address1 = this[RemoteOrderFields.ClientAddress1].FieldValueTrimmed;
            if (!string.IsNullOrEmpty(this[RemoteOrderFields.ClientAddress2].FieldValueTrimmed)) client.Address2 = this[RemoteOrderFields.ClientAddress2].FieldValueTrimmed;
            if (!string.IsNullOrEmpty(this[RemoteOrderFields.ClientEmail].FieldValueTrimmed)) client.Email = this[RemoteOrderFields.ClientEmail].FieldValueTrimmed;
            // A nonzero post number selects the first PostCodes row with that number. The post
            // office is then taken from the input even when it is empty or no row matched, and
            // errors in this block are swallowed so the client is still written.
            int postCodeNumericValue = ROLibrary.NumericValue(this[RemoteOrderFields.ClientPostNo].FieldValueTrimmed);
            if (postCodeNumericValue != 0)
            {
                try
                {
                    BusinessObjects.GenericCollection postCodeCollection = new BusinessObjects.GenericCollection("PostCodes");
                    postCodeCollection.Criteria = postCodeCollection.Criteria + "PostCode = " + postCodeNumericValue.ToString();
                    postCodeCollection.TopCount = 1;
                    postCodeCollection.ReadCollection();
                    if (postCodeCollection.Count > 0)
                    {
                        client.PostCode = postCodeCollection[0] as BusinessObjects.PostCode;
                    }
                    client.PostOffice = this[RemoteOrderFields.ClientPostOffice].FieldValueTrimmed;
                }
                catch { }
            }
            client.Write();
            if (m_Order != null) m_Order.Client = client;
        }

        /// <summary>
        /// Maintains a project for the client only when the client is not new, a project name is
        /// given and the project ref number is nonzero; otherwise the order keeps no client project
        /// from this step.
        /// </summary>
        protected virtual void ProcessClientProject()
        {
            string projectRefNo = this[RemoteOrderFields.ClientProjectRefNo].FieldValueTrimmed;
            if (!m_Order.Client.IsNew && !string.IsNullOrEmpty(this[RemoteOrderFields.ClientProjectName].FieldValueTrimmed) && ROLibrary.NumericValue(projectRefNo) != 0)
            {
                BusinessObjects.GenericCollection projectsCollection = new BusinessObjects.GenericCollection("Projects");
                // Projects are searched only among this client's projects, by numeric ref number.
                projectsCollection.Criteria = "RecordDeleted = 0 AND (ClientID = " + m_Order.Client.ID.ToString() + ")";
                projectsCollection.Criteria = projectsCollection.Criteria + " AND RefNo = " + ROLibrary.NumericValue(projectRefNo).ToString();
                projectsCollection.ReadCollection();
                BusinessObjects.Project project = null;

                if (projectsCollection.Count > 0)
                    project = (BusinessObjects.Project)projectsCollection[0];
                else
                {
                    project = new BusinessObjects.Project();
                    project.Client = m_Order.Client;
                }
                // Ref number and name are overwritten on found and new projects alike.
                project.RefNo = ROLibrary.NumericValue(projectRefNo);
                project.Name = this[RemoteOrderFields.ClientProjectName].FieldValueTrimmed;
                if (!string.IsNullOrEmpty(this[RemoteOrderFields.ClientProjectAddress1].FieldValueTrimmed)) project.Address1 = this[RemoteOrderFields.ClientProjectAddress1].FieldValueTrimmed;
                if (!string.IsNullOrEmpty(this[RemoteOrderFields.ClientProjectAddress2].FieldValueTrimmed)) project.Address2 = this[RemoteOrderFields.ClientProjectAddress2].FieldValueTrimmed;
                if (!string.IsNullOrEmpty(this[RemoteOrderFields.ClientProjectEmail].FieldValueTrimmed)) project.Email = this[RemoteOrderFields.ClientProjectEmail].FieldValueTrimmed;
                int postCodeNumericValue = ROLibrary.NumericValue(this[RemoteOrderFields.ClientProjectPostNo].FieldValueTrimmed);
                if (postCodeNumericValue != 0)
                {
                    try
                    {
                        BusinessObjects.GenericCollection postCodeCollection = new BusinessObjects.GenericCollection("PostCodes");
                        postCodeCollection.Criteria = postCodeCollection.Criteria + "PostCode = " + postCodeNumericValue.ToString();
                        postCodeCollection.TopCount = 1;
                        postCodeCollection.ReadCollection();
                        if (postCodeCollection.Count > 0)
                        {
                            project.PostCode = postCodeCollection[0] as BusinessObjects.PostCode;
                            // The post office of the matched PostCodes row takes precedence, and
                            // the input's post office is used only when that leaves it empty.
                            project.PostOffice = project.PostCode.PostOffice;
                        }
                        if (string.IsNullOrEmpty(project.PostOffice)) project.PostOffice = this[RemoteOrderFields.ClientProjectPostOffice].FieldValueTrimmed;
                    }
                    catch { }
                }
                int projectTypeNumericValue = ROLibrary.NumericValue(this[RemoteOrderFields.ClientProjectType].FieldValueTrimmed);
                if (projectTypeNumericValue > 0)
                {
                    BusinessObjects.GenericCollection projectsTypeCollection = new BusinessObjects.GenericCollection("ProjectTypes");
                    projectsTypeCollection.Criteria = "RecordDeleted = 0 AND RefNo = " + projectTypeNumericValue.ToString();
                    projectsTypeCollection.ReadCollection();
                    // A positive project type number selects the first ProjectTypes row with that
                    // ref number, without a company filter. The chained assignment sets the same
                    // type on both the project and the order.
                    if (projectsTypeCollection.Count > 0) project.ProjectType = m_Order.ProjectType = projectsTypeCollection[0] as BusinessObjects.ProjectType;
                }
                project.Write();
                if (m_Order != null) m_Order.Project = project;
            }
        }

        /// <summary>
        /// Suppliers live in the Clients table. The lookup matches ProcessClient's, but it reads
        /// Order.Department directly, and a new record gets ClientType Supplier and the current
        /// company.
        /// </summary>
        protected virtual void ProcessSupplier()
        {
            string clientRefNo = this[RemoteOrderFields.SupplierRefNo].FieldValueTrimmed;
            if (ROLibrary.NumericLongValue(clientRefNo) == 0) return;
            BusinessObjects.GenericCollection clientsCollection = new BusinessObjects.GenericCollection("Clients");
            clientsCollection.Criteria = "RecordDeleted = 0 AND CompanyID = " + Order.Department.Company.ID.ToString() + " AND RefNo = '" + clientRefNo.Replace("'", "''") + "'";
            clientsCollection.ReadCollection();
            BusinessObjects.Client supplier = null;

            if (clientsCollection.Count > 0)
                supplier = (BusinessObjects.Client)clientsCollection[0];
            else
            {
                supplier = new BusinessObjects.Client();
                if (supplier["RefNo"].ColumnType == System.Data.SqlDbType.BigInt)
                    supplier.RefNo = Convert.ToInt64(this[RemoteOrderFields.SupplierRefNo].FieldValueTrimmed);
                else
                    supplier.RefNo = Convert.ToInt32(this[RemoteOrderFields.SupplierRefNo].FieldValueTrimmed);
                // The name is set only on a new supplier; an existing supplier keeps its stored
                // name, whereas ProcessClient updates the name whenever one is given.
                supplier.Name = this[RemoteOrderFields.SupplierName].FieldValueTrimmed;
                supplier.Payment = false;
                supplier.ClientType = BusinessObjects.ClientType.Supplier;
                supplier.Company = BOLibrary.CurrentCompany;
                // Get Client Group for this Company
                BusinessObjects.GenericCollection clientGroupsCollection = new BusinessObjects.GenericCollection("ClientGroups");
                clientGroupsCollection.Criteria = "RecordDeleted = 0 AND CompanyID = " + (Order == null ? BOLibrary.CurrentDepartment.Company.ID : Order.Department.Company.ID);
                clientGroupsCollection.ReadCollection();
                if (clientGroupsCollection.Count > 0)
                    supplier.ClientGroup = clientGroupsCollection[0] as BusinessObjects.ClientGroup;
            }
            if (!string.IsNullOrEmpty(this[RemoteOrderFields.SupplierAddress1].FieldValueTrimmed)) supplier.Address1 = this[RemoteOrderFields.SupplierAddress1].FieldValueTrimmed;
            if (!string.IsNullOrEmpty(this[RemoteOrderFields.SupplierAddress2].FieldValueTrimmed)) supplier.Address2 = this[RemoteOrderFields.SupplierAddress2].FieldValueTrimmed;
            int postCodeNumericValue = ROLibrary.NumericValue(this[RemoteOrderFields.SupplierPostNo].FieldValueTrimmed);
            // This post code lookup is not wrapped in a try, so a failure here reaches
            // ReadRemoteOrder and makes it return null.
            if (postCodeNumericValue != 0)
            {
                BusinessObjects.GenericCollection postCodeCollection = new BusinessObjects.GenericCollection("PostCodes");
                postCodeCollection.Criteria = postCodeCollection.Criteria + "PostCode = " + postCodeNumericValue.ToString();
                postCodeCollection.TopCount = 1;
                postCodeCollection.ReadCollection();
                if (postCodeCollection.Count > 0)
                {
                    supplier.PostCode = postCodeCollection[0] as BusinessObjects.PostCode;
                }
                supplier.PostOffice = this[RemoteOrderFields.SupplierPostOffice].FieldValueTrimmed;
            }
            supplier.Write();
            if (m_Order != null) m_Order.Supplier = supplier;
        }

        /// <summary>
        /// Runs only for a supplier that is not new and a nonzero project ref number; unlike the
        /// client project, no project name is required.
        /// </summary>
        protected virtual void ProcessSupplierProject()
        {
            string projectRefNo = this[RemoteOrderFields.SupplierProjectRefNo].FieldValueTrimmed;
            if (!m_Order.Supplier.IsNew && ROLibrary.NumericValue(projectRefNo) != 0)
            {
                BusinessObjects.GenericCollection projectsCollection = new BusinessObjects.GenericCollection("Projects");
                // Matches projects that belong to this supplier or to no client at all. A matched
                // project with no client keeps that state, since Client is assigned only to a
                // newly created project.
                projectsCollection.Criteria = "RecordDeleted = 0 AND (ClientID IS NULL OR ClientID = " + m_Order.Supplier.ID.ToString() + ")";
                projectsCollection.Criteria = projectsCollection.Criteria + " AND RefNo = " + ROLibrary.NumericValue(projectRefNo).ToString();
                projectsCollection.ReadCollection();
                BusinessObjects.Project project = null;

                if (projectsCollection.Count > 0)
                    project = (BusinessObjects.Project)projectsCollection[0];
                else
                {
                    project = new BusinessObjects.Project();
                    project.Client = m_Order.Supplier;
                }
                project.RefNo = ROLibrary.NumericValue(projectRefNo);
                project.Name = this[RemoteOrderFields.SupplierProjectName].FieldValueTrimmed;
                if (!string.IsNullOrEmpty(this[RemoteOrderFields.SupplierProjectAddress1].FieldValueTrimmed)) project.Address1 = this[RemoteOrderFields.SupplierProjectAddress1].FieldValueTrimmed;
                if (!string.IsNullOrEmpty(this[RemoteOrderFields.SupplierProjectAddress2].FieldValueTrimmed)) project.Address2 = this[RemoteOrderFields.SupplierProjectAddress2].FieldValueTrimmed;
                int postCodeNumericValue = ROLibrary.NumericValue(this[RemoteOrderFields.SupplierProjectPostNo].FieldValueTrimmed);
                if (postCodeNumericValue != 0)
                {
                    try
                    {
                        BusinessObjects.GenericCollection postCodeCollection = new BusinessObjects.GenericCollection("PostCodes");
                        postCodeCollection.Criteria = postCodeCollection.Criteria + "PostCode = " + postCodeNumericValue.ToString();
                        postCodeCollection.TopCount = 1;
                        postCodeCollection.ReadCollection();
                        if (postCodeCollection.Count > 0)
                        {
                            project.PostCode = postCodeCollection[0] as BusinessObjects.PostCode;
                        }
                        project.PostOffice = this[RemoteOrderFields.SupplierProjectPostOffice].FieldValueTrimmed;
                    }
                    catch { }
                }
                project.Write();
                if (m_Order != null) m_Order.SupplierProject = project;
            }
        }

        /// <summary>
        /// Finds or creates the product for the order's first line; it skips the product when both
        /// ref number and name are missing.
        /// </summary>
        protected virtual void ProcessProduct()
        {
            string productRefNo = this[RemoteOrderFields.ProductRefNo].FieldValueTrimmed;
            if (ROLibrary.NumericLongValue(productRefNo) == 0 && 
                string.IsNullOrEmpty(this[RemoteOrderFields.ProductName].FieldValueTrimmed))
                return;

            BusinessObjects.GenericCollection productsCollection = new BusinessObjects.GenericCollection("Products");
            // A positive ref number is the search key, otherwise the exact name is. When both are
            // given, the ref number wins and the name then only updates the found product.
            if (ROLibrary.NumericLongValue(productRefNo) > 0)
                productsCollection.Criteria = "RecordDeleted = 0 AND CompanyID = " + Order.Department.Company.ID.ToString() + " AND RefNo = '" + this[RemoteOrderFields.ProductRefNo].FieldValueTrimmed.Replace("'", "''") + "'";
            else
                productsCollection.Criteria = "RecordDeleted = 0 AND CompanyID = " + Order.Department.Company.ID.ToString() + " AND Name = '" + this[RemoteOrderFields.ProductName].FieldValueTrimmed.Replace("'", "''") + "'";

            productsCollection.ReadCollection();
            BusinessObjects.OrderLine orderLine = null;
            // Lines[0] is the line ReadRemoteOrder created; without an order the product is still
            // written but attached to no line.
            if (m_Order != null) orderLine = m_Order.Lines[0];
            BusinessObjects.Product product = null;

            if (productsCollection.Count > 0)
            {
                product = (BusinessObjects.Product)productsCollection[0];
                if (!string.IsNullOrEmpty(this[RemoteOrderFields.ProductName].FieldValueTrimmed)) product.Name = this[RemoteOrderFields.ProductName].FieldValueTrimmed;
            }
            else
            {
                product = new BusinessObjects.Product();
                // A new product gets Direction 3, CalcFormulaId 0 and the unit read with ID 1;
                // these values are fixed here and not taken from the input.
                product.Direction = 3;
                product.RefNo = ROLibrary.NumericLongValue(productRefNo) == 0 ? product.RefNo : ROLibrary.NumericLongValue(this[RemoteOrderFields.ProductRefNo].FieldValueTrimmed);
                product.Name = this[RemoteOrderFields.ProductName].FieldValueTrimmed;
                // Without a name, the ref number text becomes the name, so a product imported as
                // only 42 is named 42.
                product.Name = string.IsNullOrEmpty(product.Name) ? this[RemoteOrderFields.ProductRefNo].FieldValueTrimmed : product.Name;
                product.Company = m_Order != null && !m_Order.Department.Company.IsNew
                    ? m_Order.Department.Company
                    : BOLibrary.CurrentCompany;
                product.CalcFormulaId = 0;
                // The first product group and the first product type of the company become the
                // defaults; either is left unset when the company has none.
                BusinessObjects.GenericCollection productGroupsCollection = new BusinessObjects.GenericCollection("ProductGroups");
                productGroupsCollection.Criteria = "RecordDeleted = 0 AND CompanyID = " + Order.Department.Company.ID.ToString();
                productGroupsCollection.ReadCollection();
                if (productGroupsCollection.Count > 0)
                    product.ProductGroup = productGroupsCollection[0] as BusinessObjects.ProductGroup;
                BusinessObjects.GenericCollection productTypesCollection = new BusinessObjects.GenericCollection("ProductTypes");
                productTypesCollection.Criteria = "RecordDeleted = 0 AND CompanyID = " + Order.Department.Company.ID.ToString();
                productTypesCollection.ReadCollection();
                if (productTypesCollection.Count > 0)
                    product.ProductType = productTypesCollection[0] as BusinessObjects.ProductType;
                BusinessObjects.Unit unit = new BusinessObjects.Unit();
                unit.Read(1);
                product.Unit = unit;
            }

            product.Write();           
            if (orderLine != null) orderLine.Product = product;
        }

        protected virtual void ProcessOtherInputFields(BusinessObjects.Order order)
        {
        }

        /// <summary>
        /// Copies the weights and times of the first order line into the WeightIn, WeightOut,
        /// TimeIn and TimeOut fields, using WeightsFormat and DateTimeFormat. This step reads no
        /// other line.
        /// </summary>
        protected virtual void ProcessOrder()
        {
            this[RemoteOrderFields.WeightIn].FieldValue = m_Order.Lines[0].S1_Weight.ToString(m_WeightsFormat);
            this[RemoteOrderFields.WeightOut].FieldValue = m_Order.Lines[0].S2_Weight.ToString(m_WeightsFormat);
            this[RemoteOrderFields.TimeIn].FieldValue = m_Order.Lines[0].S1_Datetime.ToString(m_DateTimeFormat);
            this[RemoteOrderFields.TimeOut].FieldValue = m_Order.Lines[0].S2_Datetime.ToString(m_DateTimeFormat);
        }

        protected virtual void ProcessOtherOutputFields()
        {
        }

        /// <summary>
        /// Raises LogRequest with the exception wrapped in LogEventArgs; with no subscriber,
        /// nothing is recorded.
        /// </summary>
        protected void OnLogRequest(Exception ex)
        {
            if (this.LogRequest != null) this.LogRequest(this, new LogEventArgs(ex));
        }
        protected void OnNewRemoteOrders()
        {
            if (this.NewRemoteOrders != null) this.NewRemoteOrders(this, new EventArgs());
        }
        /// <summary>
        /// Cuts a string to at most maxLength characters, so ABCDEF with 4 gives ABCD, and shorter
        /// strings come back unchanged. A null string throws NullReferenceException, and a negative
        /// maxLength makes Substring throw.
        /// </summary>
        protected string TrimTo(string inString, int maxLength)
        {
            if(inString.Length > maxLength)
            {
                return inString.Substring(0, maxLength);
            }
            else
            {
                return inString;
            }
        }
        #endregion

        #region Events
        public event LogEventHandler LogRequest;
        public event EventHandler NewRemoteOrders;
        #endregion

        /// <summary>
        /// Doubles every double quote, then wraps the result in quotes when it contains a comma,
        /// quote or line feed. For example, Smith, "Bob" becomes "Smith, ""Bob""". A carriage
        /// return alone does not cause quoting, and a null string throws.
        /// </summary>
        private string Escape(string s)
        {
            if (s.Contains(QUOTE))
                s = s.Replace(QUOTE, ESCAPED_QUOTE);
            if (s.IndexOfAny(CHARACTERS_THAT_MUST_BE_QUOTED) > -1)
                s = QUOTE + s + QUOTE;
            return s;
        }

        #region IDisposable Members
        public abstract void Dispose();
        #endregion

        /// <summary>
        /// Appends the message to a log file under the application base directory, in Logs, one
        /// folder per month and one file per day, each line being the local time with five fraction
        /// digits, a tab and the message.
        /// </summary>
        public void AddLogEvent(string message)
        {
            System.IO.DirectoryInfo newDirectory = new System.IO.DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + "Logs\\" + DateTime.Now.ToString("yyyyMM"));
            // Creating the folder is outside the try, so a failure there reaches the caller, while
            // errors during writing are swallowed and the message is lost.
            if (!newDirectory.Exists) newDirectory.Create();
            string filename = newDirectory.FullName + "\\" + DateTime.Now.ToString("yyyyMMdd") + ".log";
            System.IO.FileInfo file = new System.IO.FileInfo(filename);
            try
            {
                System.IO.TextWriter txt = new System.IO.StreamWriter(file.FullName, true);
                txt.WriteLine(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss fffff") + "\t" + message);
                txt.Flush();
                txt.Close();
            }
            catch { }
        }



    }
}
