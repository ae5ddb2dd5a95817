/*
 * Maps one row of the ExternalOrders table onto typed properties, reading and writing each column
 * through the indexer inherited from PersistentObject. Most properties are plain column accessors.
 * The linked-object properties keep a cached Vehicle, Client, Project, Product or Company, load it
 * on demand from a stored ID column, and on assignment copy that object's ID and some of its
 * reference and name fields into this row. Setting Processed to Completed also marks RecordStatus
 * with "Y". Write stamps the current department's company onto new rows and, when
 * BOLibrary.ExternalOrdersAdvanced is on, fills timing columns across the lines that share one
 * OrderNo before handing off to the base Write.
 */
using System;
using TelreTia.Common.DBEngine;
using TelreTia.Common.Cryptography;

namespace TelreTia.Common.BusinessObjects
{
    public class ExternalOrder : PersistentObject
    {
        /// <summary>
        /// Passed to the base constructor and used in the Exists query in Write; the UPDATE
        /// statement in Write spells the table name out literally, so both places must change
        /// together.
        /// </summary>
        private const string m_TableName = "ExternalOrders";

        /// <summary>
        /// Each constant is the key handed to the indexer, so its text has to match the database
        /// column spelling exactly; the property name and the column name do not always agree.
        /// </summary>
        private const string m_RecordType_Column = "RecordType";
        private const string m_RecordNumber_Column = "RecordNumber";
        private const string m_RecordInfo_Column = "RecordInfo";
        private const string m_GroupOrderNo_Column = "GroupOrderNo";
        private const string m_GroupOrderComments_Column = "GroupOrderComments";

        private const string m_OrderNo_Column = "OrderNo";
        private const string m_OrderComments_Column = "OrderComments";
        /// <summary>
        /// LineNo reads and writes the OrderLineNo column, and the UPDATE in Write filters on that
        /// column name as literal text.
        /// </summary>
        private const string m_LineNo_Column = "OrderLineNo";
        private const string m_LineComments_Column = "LineComments";

        private const string m_SupplierRefNo_Column = "SupplierRefNo";
        private const string m_SupplierName_Column = "SupplierName";
        private const string m_SupplierAddress1_Column = "SupplierAddress1";
        private const string m_SupplierAddress2_Column = "SupplierAddress2";
        private const string m_SupplierPostNo_Column = "SupplierPostNo";
        private const string m_SupplierPostOffice_Column = "SupplierPostOffice";
        private const string m_SupplierPhone_Column = "SupplierPhone";
        private const string m_SupplierFax_Column = "SupplierFax";

        private const string m_SupplierProjectRefNo_Column = "SupplierProjectRefNo";
        private const string m_SupplierProjectName_Column = "SupplierProjectName";
        private const string m_SupplierProjectAddress1_Column = "SupplierProjectAddress1";
        private const string m_SupplierProjectAddress2_Column = "SupplierProjectAddress2";
        private const string m_SupplierProjectPostNo_Column = "SupplierProjectPostNo";
        private const string m_SupplierProjectPostOffice_Column = "SupplierProjectPostOffice";
        private const string m_SupplierProjectPhone_Column = "SupplierProjectPhone";
        private const string m_SupplierProjectFax_Column = "SupplierProjectFax";

        private const string m_ClientRefNo_Column = "ClientRefNo";
        private const string m_ClientName_Column = "ClientName";
        private const string m_ClientAddress1_Column = "ClientAddress1";
        private const string m_ClientAddress2_Column = "ClientAddress2";
        private const string m_ClientPostNo_Column = "ClientPostNo";
        private const string m_ClientPostOffice_Column = "ClientPostOffice";
        private const string m_ClientPhone_Column = "ClientPhone";
        private const string m_ClientFax_Column = "ClientFax";
        private const string m_ClientEmail_Column = "ClientEmail";

        private const string m_ClientProjectRefNo_Column = "ClientProjectRefNo";
        private const string m_ClientProjectName_Column = "ClientProjectName";
        private const string m_ClientProjectAddress1_Column = "ClientProjectAddress1";
        private const string m_ClientProjectAddress2_Column = "ClientProjectAddress2";
        private const string m_ClientProjectPostNo_Column = "ClientProjectPostNo";
        private const string m_ClientProjectPostOffice_Column = "ClientProjectPostOffice";
        private const string m_ClientProjectPhone_Column = "ClientProjectPhone";
        private const string m_ClientProjectFax_Column = "ClientProjectFax";
        private const string m_ClientProjectEmail_Column = "ClientProjectEmail";
        private const string m_ClientProjectType_Column = "ClientProjectType";

        private const string m_HaulierRefNo_Column = "HaulierRefNo";
        private const string m_HaulierName_Column = "HaulierName";
        private const string m_HaulierAddress1_Column = "HaulierAddress1";
        private const string m_HaulierAddress2_Column = "HaulierAddress2";
        private const string m_HaulierPostNo_Column = "HaulierPostNo";
        private const string m_HaulierPostOffice_Column = "HaulierPostOffice";
        private const string m_HaulierPhone_Column = "HaulierPhone";
        private const string m_HaulierFax_Column = "HaulierFax";

        /// <summary>
        /// DeliveryDate feeds the timing logic in Write, which can copy it into TimeOut on the
        /// first line of an order.
        /// </summary>
        private const string m_DeliveryDate_Column = "DeliveryDate";
        
        private const string m_ProductRefNo_Column = "ProductRefNo";
        private const string m_ProductName_Column = "ProductName";
        private const string m_OrderedQuantity_Column = "OrderedQuantity";

        private const string m_VehicleRefNo_Column = "VehicleRefNo";
        private const string m_VehicleRegNo_Column = "VehicleRegNo";
        private const string m_DriverName_Column = "DriverName";
        private const string m_TrailerNo_Column = "TrailerNo";
        private const string m_ChamberNo_Column = "ChamberNo";
        private const string m_WeightIn_Column = "WeightIn";
        private const string m_WeightOut_Column = "WeightOut";
        private const string m_TimeIn_Column = "TimeIn";
        /// <summary>
        /// TimeOut is stored in a column spelled TimOut, and the UPDATE in Write uses that same
        /// spelling as literal text, so any edit must keep the two matching.
        /// </summary>
        private const string m_TimeOut_Column = "TimOut";

        private const string m_RecordStatus_Column = "RecordStatus";
        private const string m_Transport_Column = "Transport";
        private const string m_CardNo_Column = "CardNo";
        private const string m_Processed_Column = "Processed";

        /// <summary>
        /// These columns hold foreign row IDs for the linked objects; the object getters load from
        /// them only when the value read as Int32 is above zero, and the object setters write
        /// DBNull to clear them.
        /// </summary>
        private const string m_VehicleId_ColumnName = "VehicleID";
        private const string m_ClientId_ColumnName = "ClientID";
        private const string m_ProjectID_ColumnName = "ProjectID";
        private const string m_SupplierProjectID_ColumnName = "SupplierProjectID";
        private const string m_ProductId_ColumnName = "ProductID";
        private const string m_SupplierId_ColumnName = "SupplierID";
        private const string m_HaulierId_ColumnName = "HaulierID";
        private const string m_AllowMultipleUse_ColumnName = "AllowMultipleUse";
        private const string m_ReturnVehicleId_ColumnName = "ReturnVehicleID";

        /// <summary>
        /// Only the ReturnVehicle setter fills ReturnVehicleRegNo; ReturnDate is set only through
        /// its own property.
        /// </summary>
        private const string m_ReturnVehicleRegNo_Column = "ReturnVehicleRegNo";
        private const string m_ReturnDate_Column = "ReturnDate";

        private const string m_ExternalData_Column = "ExternalData";

        private const string m_CompanyId_ColumnName = "CompanyID";

        /// <summary>
        /// Caches for linked objects, filled lazily by their getters. Client serves the client, the
        /// supplier and the haulier, each with its own field, and Project serves both the client
        /// project and the supplier project.
        /// </summary>
        private Vehicle m_Vehicle;
        private Client m_Client;
        private Project m_Project;
        private Project m_SupplierProject;
        private Product m_Product;
        private Client m_Supplier;
        private Client m_Haulier;
        private Vehicle m_ReturnVehicle;
        private Company m_Company;

        #region Constructors

        /// <summary>
        /// Binds the instance to the ExternalOrders table through the base class; no linked object
        /// is created until its property is first read.
        /// </summary>
        public ExternalOrder()
            : base(m_TableName)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Every scalar property follows one pattern: the getter converts the stored value with a
        /// typed ValueAs method, and the setter writes the raw value back through the indexer, so
        /// no validation or trimming happens at this level.
        /// </summary>
        public string RecordType
        {
            get { return this[m_RecordType_Column].ValueAsString(); }
            set { this[m_RecordType_Column].Value = value; }
        }
        public string RecordNumber
        {
            get { return this[m_RecordNumber_Column].ValueAsString(); }
            set { this[m_RecordNumber_Column].Value = value; }
        }
        public string RecordInfo
        {
            get { return this[m_RecordInfo_Column].ValueAsString(); }
            set { this[m_RecordInfo_Column].Value = value; }
        }

        //GroupOrder no and  GroupOrder Commemts
        public string GroupOrderNo
        {
            get { return this[m_GroupOrderNo_Column].ValueAsString(); }
            set { this[m_GroupOrderNo_Column].Value = value; }
        }
        public string GroupOrderComments
        {
            get { return this[m_GroupOrderComments_Column].ValueAsString(); }
            set { this[m_GroupOrderComments_Column].Value = value; }
        }

        public string OrderNo
        {
            get { return this[m_OrderNo_Column].ValueAsString(); }
            set { this[m_OrderNo_Column].Value = value; }
        }
        public string OrderComments
        {
            get { return this[m_OrderComments_Column].ValueAsString(); }
            set { this[m_OrderComments_Column].Value = value; }
        }
        public string LineNo
        {
            get { return this[m_LineNo_Column].ValueAsString(); }
            set { this[m_LineNo_Column].Value = value; }
        }
        public string LineComments
        {
            get { return this[m_LineComments_Column].ValueAsString(); }
            set { this[m_LineComments_Column].Value = value; }
        }

        /// <summary>
        /// The supplier, client, haulier and product reference numbers are stored as Int64, while
        /// the project, vehicle and card numbers use Int32; each setter takes the matching type.
        /// </summary>
        public long SupplierRefNo
        {
            get { return this[m_SupplierRefNo_Column].ValueAsInt64(); }
            set { this[m_SupplierRefNo_Column].Value = value; }
        }
        public string SupplierName
        {
            get { return this[m_SupplierName_Column].ValueAsString(); }
            set { this[m_SupplierName_Column].Value = value; }
        }
        public string SupplierAddress1
        {
            get { return this[m_SupplierAddress1_Column].ValueAsString(); }
            set { this[m_SupplierAddress1_Column].Value = value; }
        }
        public string SupplierAddress2
        {
            get { return this[m_SupplierAddress2_Column].ValueAsString(); }
            set { this[m_SupplierAddress2_Column].Value = value; }
        }
        public string SupplierPostNo
        {
            get { return this[m_SupplierPostNo_Column].ValueAsString(); }
            set { this[m_SupplierPostNo_Column].Value = value; }
        }
        public string SupplierPostOffice
        {
            get { return this[m_SupplierPostOffice_Column].ValueAsString(); }
            set { this[m_SupplierPostOffice_Column].Value = value; }
        }
        public string SupplierPhone
        {
            get { return this[m_SupplierPhone_Column].ValueAsString(); }
            set { this[m_SupplierPhone_Column].Value = value; }
        }
        public string SupplierFax
        {
            get { return this[m_SupplierFax_Column].ValueAsString(); }
            set { this[m_SupplierFax_Column].Value = value; }
        }

        //Project de livrare
        public int SupplierProjectRefNo
        {
            get { return this[m_SupplierProjectRefNo_Column].ValueAsInt32(); }
            set { this[m_SupplierProjectRefNo_Column].Value = value; }
        }
        public string SupplierProjectName
        {
            get { return this[m_SupplierProjectName_Column].ValueAsString(); }
            set { this[m_SupplierProjectName_Column].Value = value; }
        }
        public string SupplierProjectAddress1
        {
            get { return this[m_SupplierProjectAddress1_Column].ValueAsString(); }
            set { this[m_SupplierProjectAddress1_Column].Value = value; }
        }
        public string SupplierProjectAddress2
        {
            get { return this[m_SupplierProjectAddress2_Column].ValueAsString(); }
            set { this[m_SupplierProjectAddress2_Column].Value = value; }
        }
        public string SupplierProjectPostNo
        {
            get { return this[m_SupplierProjectPostNo_Column].ValueAsString(); }
            set { this[m_SupplierProjectPostNo_Column].Value = value; }
        }
        public string SupplierProjectPostOffice
        {
            get { return this[m_SupplierProjectPostOffice_Column].ValueAsString(); }
            set { this[m_SupplierProjectPostOffice_Column].Value = value; }
        }
        public string SupplierProjectPhone
        {
            get { return this[m_SupplierProjectPhone_Column].ValueAsString(); }
            set { this[m_SupplierProjectPhone_Column].Value = value; }
        }
        public string SupplierProjectFax
        {
            get { return this[m_SupplierProjectFax_Column].ValueAsString(); }
            set { this[m_SupplierProjectFax_Column].Value = value; }
        }
      
        //Client
        public long ClientRefNo
        {
            get { return this[m_ClientRefNo_Column].ValueAsInt64(); }
            set { this[m_ClientRefNo_Column].Value = value; }
        }
        public string ClientName
        {
            get { return this[m_ClientName_Column].ValueAsString(); }
            set { this[m_ClientName_Column].Value = value; }
        }
        public string ClientAddress1
        {
            get { return this[m_ClientAddress1_Column].ValueAsString(); }
            set { this[m_ClientAddress1_Column].Value = value; }
        }
        public string ClientAddress2
        {
            get { return this[m_ClientAddress2_Column].ValueAsString(); }
            set { this[m_ClientAddress2_Column].Value = value; }
        }
        public string ClientPostNo
        {
            get { return this[m_ClientPostNo_Column].ValueAsString(); }
            set { this[m_ClientPostNo_Column].Value = value; }
        }
        public string ClientPostOffice
        {
            get { return this[m_ClientPostOffice_Column].ValueAsString(); }
            set { this[m_ClientPostOffice_Column].Value = value; }
        }
        public string ClientPhone
        {
            get { return this[m_ClientPhone_Column].ValueAsString(); }
            set { this[m_ClientPhone_Column].Value = value; }
        }
        public string ClientFax
        {
            get { return this[m_ClientFax_Column].ValueAsString(); }
            set { this[m_ClientFax_Column].Value = value; }
        }
        public string ClientEmail
        {
            get { return this[m_ClientEmail_Column].ValueAsString(); }
            set { this[m_ClientEmail_Column].Value = value; }
        }


        //Project
        public int ClientProjectRefNo 
        {
            get { return this[m_ClientProjectRefNo_Column].ValueAsInt32(); }
            set { this[m_ClientProjectRefNo_Column].Value = value; }
        }
        public string ClientProjectName
        {
            get { return this[m_ClientProjectName_Column].ValueAsString(); }
            set { this[m_ClientProjectName_Column].Value = value; }
        }
        public string ClientProjectAddress1
        {
            get { return this[m_ClientProjectAddress1_Column].ValueAsString(); }
            set { this[m_ClientProjectAddress1_Column].Value = value; }
        }
        public string ClientProjectAddress2
        {
            get { return this[m_ClientProjectAddress2_Column].ValueAsString(); }
            set { this[m_ClientProjectAddress2_Column].Value = value; }
        }
        public string ClientProjectPostNo
        {
            get { return this[m_ClientProjectPostNo_Column].ValueAsString(); }
            set { this[m_ClientProjectPostNo_Column].Value = value; }
        }
        public string ClientProjectPostOffice
        {
            get { return this[m_ClientProjectPostOffice_Column].ValueAsString(); }
            set { this[m_ClientProjectPostOffice_Column].Value = value; }
        }
        public string ClientProjectPhone
        {
            get { return this[m_ClientProjectPhone_Column].ValueAsString(); }
            set { this[m_ClientProjectPhone_Column].Value = value; }
        }
        public string ClientProjectFax
        {
            get { return this[m_ClientProjectFax_Column].ValueAsString(); }
            set { this[m_ClientProjectFax_Column].Value = value; }
        }
        public string ClientProjectEmail
        {
            get { return this[m_ClientProjectEmail_Column].ValueAsString(); }
            set { this[m_ClientProjectEmail_Column].Value = value; }
        }
        public string ClientProjectType
        {
            get { return this[m_ClientProjectType_Column].ValueAsString(); }
            set { this[m_ClientProjectType_Column].Value = value; }
        }

        public long HaulierRefNo
        {
            get { return this[m_HaulierRefNo_Column].ValueAsInt64(); }
            set { this[m_HaulierRefNo_Column].Value = value; }
        }
        public string HaulierName
        {
            get { return this[m_HaulierName_Column].ValueAsString(); }
            set { this[m_HaulierName_Column].Value = value; }
        }
        public string HaulierAddress1
        {
            get { return this[m_HaulierAddress1_Column].ValueAsString(); }
            set { this[m_HaulierAddress1_Column].Value = value; }
        }
        public string HaulierAddress2
        {
            get { return this[m_HaulierAddress2_Column].ValueAsString(); }
            set { this[m_HaulierAddress2_Column].Value = value; }
        }
        public string HaulierPostNo
        {
            get { return this[m_HaulierPostNo_Column].ValueAsString(); }
            set { this[m_HaulierPostNo_Column].Value = value; }
        }
        public string HaulierPostOffice
        {
            get { return this[m_HaulierPostOffice_Column].ValueAsString(); }
            set { this[m_HaulierPostOffice_Column].Value = value; }
        }
        public string HaulierPhone
        {
            get { return this[m_HaulierPhone_Column].ValueAsString(); }
            set { this[m_HaulierPhone_Column].Value = value; }
        }
        public string HaulierFax
        {
            get { return this[m_HaulierFax_Column].ValueAsString(); }
            set { this[m_HaulierFax_Column].Value = value; }
        }

        /// <summary>
        /// Write treats DateTime.MinValue from DeliveryDate, TimeIn or TimeOut as meaning that no
        /// date is set.
        /// </summary>
        public DateTime DeliveryDate
        {
            get { return this[m_DeliveryDate_Column].ValueAsDate(); }
            set { this[m_DeliveryDate_Column].Value = value; }
        }

        public DateTime ReturnDate
        {
            get { return this[m_ReturnDate_Column].ValueAsDate(); }
            set { this[m_ReturnDate_Column].Value = value; }
        }

        public long ProductRefNo
        {
            get { return this[m_ProductRefNo_Column].ValueAsInt64(); }
            set { this[m_ProductRefNo_Column].Value = value; }
        }
        public string ProductName
        {
            get { return this[m_ProductName_Column].ValueAsString(); }
            set { this[m_ProductName_Column].Value = value; }
        }
        /// <summary>
        /// Quantities and weights are read as decimal, so fractional amounts survive the round trip
        /// through the column.
        /// </summary>
        public decimal OrderedQuantity
        {
            get { return this[m_OrderedQuantity_Column].ValueAsDecimal(); }
            set { this[m_OrderedQuantity_Column].Value = value; }
        }

    
        /// <summary>
        /// External Vehicle REFNO
        /// </summary>
        public  int VehicleRefNo
        {
            // VehicleRefNo is the reference number copied from the Vehicle object on assignment.
            // It is separate from the VehicleID column that the Vehicle getter loads by.
            get { return this[m_VehicleRefNo_Column].ValueAsInt32(); }
            set { this[m_VehicleRefNo_Column].Value = value; }
        }
        public string VehicleRegNo
        {
            get { return this[m_VehicleRegNo_Column].ValueAsString(); }
            set { this[m_VehicleRegNo_Column].Value = value; }
        }

        public string ReturnVehicleRegNo
        {
            get { return this[m_ReturnVehicleRegNo_Column].ValueAsString(); }
            set { this[m_ReturnVehicleRegNo_Column].Value = value; }
        }

        public string DriverName
        {
            get { return this[m_DriverName_Column].ValueAsString(); }
            set { this[m_DriverName_Column].Value = value; }
        }
        public string TrailerNo
        {
            get { return this[m_TrailerNo_Column].ValueAsString(); }
            set { this[m_TrailerNo_Column].Value = value; }
        }
        public string ChamberNo
        {
            get { return this[m_ChamberNo_Column].ValueAsString(); }
            set { this[m_ChamberNo_Column].Value = value; }
        }
        public decimal WeightIn
        {
            get { return this[m_WeightIn_Column].ValueAsDecimal(); }
            set { this[m_WeightIn_Column].Value = value; }
        }
        public decimal WeightOut
        {
            get { return this[m_WeightOut_Column].ValueAsDecimal(); }
            set { this[m_WeightOut_Column].Value = value; }
        }
        public DateTime TimeIn
        {
            get { return this[m_TimeIn_Column].ValueAsDate(); }
            set { this[m_TimeIn_Column].Value = value; }
        }
        public DateTime TimeOut
        {
            get { return this[m_TimeOut_Column].ValueAsDate(); }
            set { this[m_TimeOut_Column].Value = value; }
        }


        /// <summary>
        /// The Processed setter also writes this column, setting it to "Y" when the state becomes
        /// Completed.
        /// </summary>
        public string RecordStatus
        {
            get { return this[m_RecordStatus_Column].ValueAsString(); }
            set { this[m_RecordStatus_Column].Value = value; }
        }
        public string Transport
        {
            get { return this[m_Transport_Column].ValueAsString(); }
            set { this[m_Transport_Column].Value = value; }
        }
        public int CardNo
        {
            get { return this[m_CardNo_Column].ValueAsInt32(); }
            set { this[m_CardNo_Column].Value = value; }
        }
        public ProcessStates Processed
        {
            // The column holds the enum's integer value, and the getter casts it straight back to
            // ProcessStates.
            get { return (ProcessStates)this[m_Processed_Column].ValueAsInt32(); }
            set 
            {
                // Completed also writes RecordStatus "Y". Any other state leaves RecordStatus as
                // it was, so moving away from Completed does not undo the "Y".
                if (value == ProcessStates.Completed)
                    this.RecordStatus = "Y";
                
                this[m_Processed_Column].Value = value; 
            }
        }
        public string ExternalData
        {
            get { return this[m_ExternalData_Column].ValueAsString(); }
            set { this[m_ExternalData_Column].Value = value; }
        }

        //Objects
        public Vehicle Vehicle
        {
            get
            {
                // An empty Vehicle is created on first access, so the getter never returns null;
                // callers receive that blank object when no vehicle is linked.
                if (this.m_Vehicle == null) this.m_Vehicle = new Vehicle();

                // Read runs only while the cached object still reports IsNew and VehicleID is
                // above zero. With an ID of 0 or less, the blank object comes back. Once the
                // cached object no longer reports IsNew, it is kept even if VehicleID is later
                // changed directly through the indexer; the same pattern applies to every object
                // getter below.
                if (this.m_Vehicle.IsNew && this[m_VehicleId_ColumnName].ValueAsInt32() > 0)
                {
                    this.m_Vehicle.Read(this[m_VehicleId_ColumnName].ValueAsInt32());
                }

                return this.m_Vehicle;
            }
            set
            {
                // Clearing replaces the cache with a blank Vehicle, writes DBNull to VehicleID,
                // and resets VehicleRefNo to 0 and VehicleRegNo to empty so the copied values do
                // not outlive the link.
                if (value == null)
                {
                    this.m_Vehicle = new Vehicle();
                    this[m_VehicleId_ColumnName].Value = DBNull.Value;
                    this.VehicleRefNo = 0;
                    this.VehicleRegNo = string.Empty;
                }
                else
                {
                    // The field is assigned first because the next lines read back through the
                    // Vehicle getter, which returns this same object. If that object reports IsNew
                    // while its ID is above zero, the getter first calls Read on it with that ID,
                    // and only then are RefNo and RegNo copied.
                    this.m_Vehicle = value;
                    this[m_VehicleId_ColumnName].Value = this.m_Vehicle.ID;
                    this.VehicleRefNo = this.Vehicle.RefNo;
                    this.VehicleRegNo = this.Vehicle.RegNo;
                }
            }
        }

        public Vehicle ReturnVehicle
        {
            get
            {
                if (this.m_ReturnVehicle == null) this.m_ReturnVehicle = new Vehicle();

                if (this.m_ReturnVehicle.IsNew && this[m_ReturnVehicleId_ColumnName].ValueAsInt32() > 0)
                {
                    this.m_ReturnVehicle.Read(this[m_ReturnVehicleId_ColumnName].ValueAsInt32());
                }

                return this.m_ReturnVehicle;
            }
            set
            {
                // This works like Vehicle but keyed on ReturnVehicleID; there is no return-vehicle
                // reference column, so only the registration number is cleared or copied.
                if (value == null)
                {
                    this.m_ReturnVehicle = new Vehicle();
                    this[m_ReturnVehicleId_ColumnName].Value = DBNull.Value;
                    this.ReturnVehicleRegNo = string.Empty;
                }
                else
                {
                    this.m_ReturnVehicle = value;
                    this[m_ReturnVehicleId_ColumnName].Value = this.m_ReturnVehicle.ID;
                    this.ReturnVehicleRegNo = this.ReturnVehicle.RegNo;
                }
            }
        }

        public Client Client
        {
            get
            {
                if (this.m_Client == null) this.m_Client = new Client();

                if (this.m_Client.IsNew && this[m_ClientId_ColumnName].ValueAsInt32() > 0)
                {
                    this.m_Client.Read(this[m_ClientId_ColumnName].ValueAsInt32());
                }

                return this.m_Client;
            }
            set
            {
                // Clearing resets ClientID, ClientRefNo, ClientName and both address lines. The
                // client post, phone, fax and email columns are left untouched by both branches.
                if (value == null)
                {
                    this.m_Client = new Client();
                    this[m_ClientId_ColumnName].Value = DBNull.Value;
                    this.ClientRefNo = 0;
                    // The chained assignment runs right to left: ClientName becomes empty, then
                    // that value is given to Address1 and then to Address2.
                    this.ClientAddress2 = this.ClientAddress1 = this.ClientName = string.Empty;
                }
                else
                {
                    // Assignment copies RefNo, Name and both address lines through the getter, in
                    // the same way as the Vehicle setter.
                    this.m_Client = value;
                    this[m_ClientId_ColumnName].Value = this.m_Client.ID;
                    this.ClientRefNo = this.Client.RefNo;
                    this.ClientName = this.Client.Name;
                    this.ClientAddress1 = this.Client.Address1;
                    this.ClientAddress2 = this.Client.Address2;
                }
            }
        }

        public Project Project
        {
            get
            {
                if (this.m_Project == null) this.m_Project = new Project();

                if (this.m_Project.IsNew && this[m_ProjectID_ColumnName].ValueAsInt32() > 0)
                {
                    this.m_Project.Read(this[m_ProjectID_ColumnName].ValueAsInt32());
                }
                return this.m_Project;
            }
            set
            {
                // Clearing resets ProjectID, ClientProjectRefNo and ClientProjectName only;
                // ClientProjectAddress1, which the other branch fills, keeps its value.
                if (value == null)
                {
                    this.m_Project = new Project();
                    this[m_ProjectID_ColumnName].Value = DBNull.Value;
                    this.ClientProjectRefNo = 0;
                    this.ClientProjectName = string.Empty;
                }
                else
                {
                    // Assignment copies RefNo, Name and Address1 from the project. Address2 and
                    // the remaining ClientProject columns stay as they were.
                    this.m_Project = value;
                    this[m_ProjectID_ColumnName].Value = this.m_Project.ID;
                    this.ClientProjectRefNo = this.Project.RefNo;  
                    this.ClientProjectName = this.Project.Name;
                    this.ClientProjectAddress1 = this.Project.Address1;
                }
            }
        }

        /// <summary>
        /// Supplier is a Client loaded from SupplierID with its own cache, separate from m_Client,
        /// so one row can link two different Client records.
        /// </summary>
        public Client Supplier
        {
            get
            {
                if (this.m_Supplier == null) this.m_Supplier = new Client();

                if (this.m_Supplier.IsNew && this[m_SupplierId_ColumnName].ValueAsInt32() > 0)
                {
                    this.m_Supplier.Read(this[m_SupplierId_ColumnName].ValueAsInt32());
                }

                return this.m_Supplier;
            }
            set
            {
                // This clears and fills the same set of fields as the Client setter, but writes
                // the Supplier columns and SupplierID.
                if (value == null)
                {
                    this.m_Supplier = new Client();
                    this[m_SupplierId_ColumnName].Value = DBNull.Value;
                    this.SupplierRefNo = 0;
                    this.SupplierAddress2 = this.SupplierAddress1 = this.SupplierName = string.Empty;
                }
                else
                {
                    this.m_Supplier = value;
                    this[m_SupplierId_ColumnName].Value = this.m_Supplier.ID;
                    this.SupplierRefNo = this.Supplier.RefNo;
                    this.SupplierName = this.Supplier.Name;
                    this.SupplierAddress1 = this.Supplier.Address1;
                    this.SupplierAddress2 = this.Supplier.Address2;
                }
            }
        }

        public Project SupplierProject
        {
            get
            {
                if (this.m_SupplierProject == null) this.m_SupplierProject = new Project();

                if (this.m_SupplierProject.IsNew && this[m_SupplierProjectID_ColumnName].ValueAsInt32() > 0)
                {
                    this.m_SupplierProject.Read(this[m_SupplierProjectID_ColumnName].ValueAsInt32());
                }
                return this.m_SupplierProject;
            }
            set
            {
                // SupplierProject clears and fills RefNo, Name and both address lines, while
                // Project handles only Address1 on assignment.
                if (value == null)
                {
                    this.m_SupplierProject = new Project();
                    this[m_SupplierProjectID_ColumnName].Value = DBNull.Value;
                    this.SupplierProjectRefNo = 0;
                    this.SupplierProjectAddress2 = this.SupplierProjectAddress1 = this.SupplierProjectName = string.Empty;
                }
                else
                {
                    this.m_SupplierProject = value;
                    this[m_SupplierProjectID_ColumnName].Value = this.m_SupplierProject.ID;
                    this.SupplierProjectRefNo = this.SupplierProject.RefNo;  
                    this.SupplierProjectName = this.SupplierProject.Name;
                    this.SupplierProjectAddress1 = this.SupplierProject.Address1;
                    this.SupplierProjectAddress2 = this.SupplierProject.Address2;
                }
            }
        }

        public Client Haulier
        {
            get
            {
                if (this.m_Haulier == null) this.m_Haulier = new Client();

                if (this.m_Haulier.IsNew && this[m_HaulierId_ColumnName].ValueAsInt32() > 0)
                {
                    this.m_Haulier.Read(this[m_HaulierId_ColumnName].ValueAsInt32());
                }

                return this.m_Haulier;
            }
            set
            {
                // Haulier copies and clears only HaulierRefNo and HaulierName; the haulier
                // address, post and phone columns change only through their own properties.
                if (value == null)
                {
                    this.m_Haulier = new Client();
                    this[m_HaulierId_ColumnName].Value = DBNull.Value;
                    this.HaulierRefNo = 0;
                    this.HaulierName = string.Empty;
                }
                else
                {
                    this.m_Haulier = value;
                    this[m_HaulierId_ColumnName].Value = this.m_Haulier.ID;
                    this.HaulierRefNo = this.Haulier.RefNo;
                    this.HaulierName = this.Haulier.Name;
                }
            }
        }

        public Product Product
        {
            get
            {
                if (this.m_Product == null) this.m_Product = new Product();

                if (this.m_Product.IsNew && this[m_ProductId_ColumnName].ValueAsInt32() > 0)
                {
                    this.m_Product.Read(this[m_ProductId_ColumnName].ValueAsInt32());
                }

                return this.m_Product;
            }
            set
            {
                // Product links only ProductID, ProductRefNo and ProductName; OrderedQuantity is
                // independent of which product is assigned.
                if (value == null)
                {
                    this.m_Product = new Product();
                    this[m_ProductId_ColumnName].Value = DBNull.Value;
                    this.ProductRefNo = 0;
                    this.ProductName = string.Empty;
                }
                else
                {
                    this.m_Product = value;
                    this[m_ProductId_ColumnName].Value = this.m_Product.ID;
                    this.ProductRefNo = this.Product.RefNo;
                    this.ProductName = this.Product.Name;
                }
            }
        }

        /// <summary>
        /// AllowMultipleUse is a plain flag column with no linked object behind it.
        /// </summary>
        public bool AllowMultipleUse
        {
            get
            {
                return this[m_AllowMultipleUse_ColumnName].ValueAsBoolean();
            }
            set
            {
                this[m_AllowMultipleUse_ColumnName].Value = value;
            }
        }

        public Company Company
        {
            get
            {
                if (this.m_Company == null) this.m_Company = new Company();

                if (this.m_Company.IsNew && this[m_CompanyId_ColumnName].ValueAsInt32() > 0)
                {
                    this.m_Company.Read(this[m_CompanyId_ColumnName].ValueAsInt32());
                }

                return this.m_Company;
            }
            set
            {
                // Company affects only CompanyID; no company name or reference columns are copied
                // into this row.
                if (value == null)
                {
                    this.m_Company = new Company();
                    this[m_CompanyId_ColumnName].Value = DBNull.Value;
                }
                else
                {
                    this.m_Company = value;
                    this[m_CompanyId_ColumnName].Value = this.m_Company.ID;
                }
            }
        }

        /// <summary>
        ///  Scrie un obiect in baza de date. Daca obiectul este nou
        ///  va insera datele altfel va realiza un UPDATE.
        /// </summary>
        public override bool Write()
        {
            // The department's company is applied only to a new row with pending changes, and only
            // when that company itself is not new. It replaces any company already set on the new
            // row, and it runs before base.Write so that CompanyID is included in the insert.
            if (this.IsDirty && this.IsNew && !BOLibrary.CurrentDepartment.Company.IsNew)
                Company = BOLibrary.CurrentDepartment.Company;

            // The line-linking logic below runs only while ExternalOrdersAdvanced is on; otherwise
            // Write does nothing more than the base Write.
            if (BOLibrary.ExternalOrdersAdvanced)
            {
                // Single quotes are doubled so the order number can sit inside the quoted literals
                // of both SQL strings below, and a null OrderNo becomes empty. For example, O'12
                // becomes O''12.
                string orderNoSql = (this.OrderNo ?? string.Empty).Replace("'", "''");

                // LineNo is compared as a string, so only the exact text "1" takes the first-line
                // branch; "01" or " 1" fall through to the other branch.
                if (this.LineNo == "1")
                {
                    // Because | binds tighter than && in C#, this reads as: DeliveryDate is set,
                    // and either TimeOut is unset or no other undeleted row has this OrderNo.
                    // Since | does not short-circuit, the Exists query runs whenever DeliveryDate
                    // is set. For example, a first line with TimeOut already set has it
                    // overwritten only when it is the only live line of its order.
                    if (this.DeliveryDate != DateTime.MinValue && this.TimeOut == DateTime.MinValue | !Engine.Exists(m_TableName, "RecordDeleted = 0 AND ID <> " + this.ID.ToString() + " AND OrderNo = '" + orderNoSql + "'"))
                        this.TimeOut = this.DeliveryDate;
                }
                else
                {
                    if (this.Processed == ProcessStates.Completed && this.TimeIn == DateTime.MinValue)
                    {
                        // TimeIn takes the parent Order's DeliveryDate when there is a parent with
                        // a date set, and the current local time otherwise.
                        this.TimeIn = (this.Parent != null && (this.Parent as Order).DeliveryDate != DateTime.MinValue) ? (this.Parent as Order).DeliveryDate : DateTime.Now;

                        Engine.ExtecuteSQLReturnResult("UPDATE ExternalOrders SET TimOut = '" + this.TimeIn.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE RecordDeleted = 0 AND OrderLineNo = 1 AND OrderNo = '" + orderNoSql + "'");
                    }
                    
                }
            }

            // The result is whatever base.Write returns; any Company, TimeOut or TimeIn values set
            // above are saved with this row.
            return base.Write();
        }

        public override string ToString()
        {
            // With no line number, the label is just OrderNo. Otherwise, leading zeros are
            // stripped from both parts and the parts are joined with a dot, so "00452" and "003"
            // give "452.3". A part made only of zeros trims to empty, so OrderNo "000" with line
            // "1" gives ".1".
            if (string.IsNullOrEmpty(this.LineNo))
                return this.OrderNo;
            else
                return this.OrderNo.TrimStart(new char[] {'0'}) + "." + this.LineNo.TrimStart(new char[] { '0' });
        }
        #endregion


    }
}
