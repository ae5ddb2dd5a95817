/*
 * Maps one row of the DOT table onto typed properties, each of which reads and writes a named
 * column through the inherited indexer this[columnName] and the field's ValueAs* converters. Two
 * related objects, Department and User, are cached in fields. Each is loaded from its ID column on
 * first access, but only while the cached instance is still new. Saving goes through Write. For a
 * new record, Write first checks that the department's SQL Server name matches the connected
 * server. It then opens a transaction, fills RecordDate from the latest axle timestamp when it is
 * unset, and lets the base class persist the row before committing, or rolling back on any
 * exception.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects
{
    /// <summary>
    /// Business object for one DOT row. The column values are reached only through the inherited
    /// indexer, and this class adds just the cached related-object fields and the save-time rules
    /// in Write.
    /// </summary>
    public class DOT : PersistentObject
    {
        #region Variables
                
        // Table name
        private const string m_TableName = "DOT";
        
        // Columns
        private const string m_RecordNo_ColumnName             = "RecordNo";
        /// <summary>
        /// Each property below passes one of these constants to the indexer as its key, so changing
        /// a constant's value changes which column the matching property reads and writes.
        /// </summary>
        private const string m_Status_ColumnName               = "Status";        
        private const string m_RecordDate_ColumnName           = "RecordDate";
        private const string m_DepartmentID_ColumnName         = "DepartmentID";
        private const string m_UserID_ColumnName               = "UserID";
        private const string m_Direction_ColumnName            = "Direction";
        private const string m_Interstate_ColumnName           = "Interstate";
        private const string m_IsEmpty_ColumnName              = "IsEmpty";
        private const string m_NoPlate_ColumnName              = "NoPlate";
        private const string m_Class_ColumnName                = "Class";
        private const string m_PlateNo_ColumnName              = "PlateNo";
        private const string m_PlateState_ColumnName           = "PlateState";
        private const string m_Carrier_ColumnName              = "Carrier";
        private const string m_DOTNumber_ColumnName            = "DOTNumber";
        private const string m_Comments_ColumnName             = "Comments";
        private const string m_ScaleDirection_ColumnName       = "ScaleDirection"; 
        private const string m_CargoType_ColumnName            = "CargoType";
        private const string m_Axle1_ColumnName                = "Axle1";
        private const string m_Axle2_ColumnName                = "Axle2";
        private const string m_Axle3_ColumnName                = "Axle3";
        private const string m_Axle4_ColumnName                = "Axle4";
        private const string m_Axle5_ColumnName                = "Axle5";
        private const string m_Axle6_ColumnName                = "Axle6"; 
        private const string m_Axle7_ColumnName                = "Axle7"; 
        private const string m_Axle8_ColumnName                = "Axle8"; 
        private const string m_Axle9_ColumnName                = "Axle9";
        /// <summary>
        /// These are the nine per-axle timestamps. GetOrderDate reads all of them through the
        /// Axle*_DateTime properties to derive a default RecordDate.
        /// </summary>
        private const string m_Axle1DateTime_ColumnName        = "Axle1_DateTime";
        private const string m_Axle2DateTime_ColumnName        = "Axle2_DateTime";
        private const string m_Axle3DateTime_ColumnName        = "Axle3_DateTime";
        private const string m_Axle4DateTime_ColumnName        = "Axle4_DateTime";
        private const string m_Axle5DateTime_ColumnName        = "Axle5_DateTime";
        private const string m_Axle6DateTime_ColumnName        = "Axle6_DateTime";
        private const string m_Axle7DateTime_ColumnName        = "Axle7_DateTime";
        private const string m_Axle8DateTime_ColumnName        = "Axle8_DateTime";
        private const string m_Axle9DateTime_ColumnName        = "Axle9_DateTime";
        private const string m_NetWeight_ColumnName            = "NetWeight";   
        private const string m_PermitNo_ColumnName             = "PermitNo";
        private const string m_SendPermit_ColumnName           = "SendPermit";        
        private const string m_Corrected_ColumnName            = "Corrected";       
        private const string m_Measured_ColumnName             = "Measured";        
        private const string m_Reweighed_ColumnName            = "Reweighed";       
        private const string m_StopMovement_ColumnName         = "StopMovement";   
        private const string m_Overweight_ColumnName           = "Overweight";   
        private const string m_OverweightAmt_ColumnName        = "OverweightAmt";   
        private const string m_Shifted_ColumnName              = "Shifted";   
        private const string m_ShiftedAmt_ColumnName           = "ShiftedAmt";      
        private const string m_Offloaded_ColumnName            = "Offloaded";   
        private const string m_OffloadedAmt_ColumnName         = "OffloadedAmt";
        private const string m_OutOfService_ColumnName         = "OutOfService";
        /// <summary>
        /// There are sixteen axle spacing columns but only nine axle value and timestamp columns.
        /// The constants keep the _ColumName suffix as written, so search for that spelling when
        /// tracing them.
        /// </summary>
        private const string m_AxleSpace1_ColumName            = "AxleSpace1";
        private const string m_AxleSpace2_ColumName            = "AxleSpace2";                               
        private const string m_AxleSpace3_ColumName            = "AxleSpace3";                               
        private const string m_AxleSpace4_ColumName            = "AxleSpace4";                               
        private const string m_AxleSpace5_ColumName            = "AxleSpace5";                               
        private const string m_AxleSpace6_ColumName            = "AxleSpace6";                               
        private const string m_AxleSpace7_ColumName            = "AxleSpace7";                               
        private const string m_AxleSpace8_ColumName            = "AxleSpace8";   
        private const string m_AxleSpace9_ColumName            = "AxleSpace9";                               
        private const string m_AxleSpace10_ColumName           = "AxleSpace10";                              
        private const string m_AxleSpace11_ColumName           = "AxleSpace11";                              
        private const string m_AxleSpace12_ColumName           = "AxleSpace12";                              
        private const string m_AxleSpace13_ColumName           = "AxleSpace13";                              
        private const string m_AxleSpace14_ColumName           = "AxleSpace14";                              
        private const string m_AxleSpace15_ColumName           = "AxleSpace15";                              
        private const string m_AxleSpace16_ColumName           = "AxleSpace16"; 
        private const string m_TireSize1_ColumnName            = "TireSize1";
        private const string m_TireSize2_ColumnName            = "TireSize2";                               
        private const string m_TireSize3_ColumnName            = "TireSize3";                               
        private const string m_TireSize4_ColumnName            = "TireSize4";                               
        private const string m_TireSize5_ColumnName            = "TireSize5";                               
        private const string m_TireSize6_ColumnName            = "TireSize6";                               
        private const string m_TireSize7_ColumnName            = "TireSize7";                               
        private const string m_TireSize8_ColumnName            = "TireSize8"; 
        private const string m_TireSize9_ColumnName            = "TireSize9";
        private const string m_TireSize10_ColumnName           = "TireSize10";                              
        private const string m_TireSize11_ColumnName           = "TireSize11";                              
        private const string m_TireSize12_ColumnName           = "TireSize12";                              
        private const string m_TireSize13_ColumnName           = "TireSize13";                              
        private const string m_TireSize14_ColumnName           = "TireSize14";                              
        private const string m_TireSize15_ColumnName           = "TireSize15";                              
        private const string m_TireSize16_ColumnName           = "TireSize16";
        private const string m_TireSizeMU_ColumnName           = "TireSizeMU";
        private const string m_OverallLength_ColumnName        = "OverallLength";                               
        private const string m_OverallWidth_ColumnName         = "OverallWidth";                               
        private const string m_InnerLength_ColumnName          = "InnerLength";                                                                                         
        private const string m_Citation1_ColumnName            = "Citation1";                               
        private const string m_Citation2_ColumnName            = "Citation2";
        private const string m_Violation1_ColumnName           = "Violation1";                               
        private const string m_Violation2_ColumnName           = "Violation2";
        private const string m_CompanyMessage_ColumnName       = "CompanyMessage";
        private const string m_LicenseMessage_ColumnName       = "LicenseMessage";
        private const string m_VehicleHeight_ColumnName        = "VehicleHeight";
        private const string m_LastInspectionDate_ColumnName   = "LastInspectionDate";
        /// <summary>
        /// The column is named PermitEmail_DateTime, while the property that uses it is
        /// PermitEmailDate, so the two names do not match when searching.
        /// </summary>
        private const string m_PermitEmailDate_ColumnName      = "PermitEmail_DateTime";
        
        // Related objects
        private Department m_Department;
        /// <summary>
        /// Cache for the User property. Like m_Department, it is replaced by a new empty instance
        /// when the property is set to null, and it is read by ID only while it is still new.
        /// </summary>
        private User m_User;

        #endregion
        
        #region Constructor
        
        /// <summary>
        /// Hands the table name to the base constructor before Initialize runs, so the base is set
        /// up for the DOT table by the time IsDirty is cleared.
        /// </summary>
        public DOT() : base(m_TableName)
        {
            Initialize();
        } 
       
        #endregion
        
        #region Methods

        /// <summary>
        /// Marks a freshly constructed object as unmodified, so a new DOT with nothing set starts
        /// with IsDirty false.
        /// </summary>
        private void Initialize()
        {
            this.IsDirty = false;
        }
     

        #endregion

        #region Properties

        /// <summary>
        /// Department for this record, created and loaded lazily and keyed by the DepartmentID
        /// column.
        /// </summary>
        public Department Department
        {
            get 
            {
                // Creates an empty Department on first access, so this getter never returns null.
                if (m_Department == null) m_Department = new Department();
                // Reads only while the cached instance is still new and the column holds a
                // positive ID. For example, DepartmentID 7 triggers Read(7) on first access, while
                // 0 leaves the empty Department in place. Once the cached object is no longer new,
                // the getter returns it without checking DepartmentID again, so changing the
                // column directly does not refresh it.
                if (m_Department.IsNew && this[m_DepartmentID_ColumnName].ValueAsInt32() > 0)
                {
                    m_Department.Read(this[m_DepartmentID_ColumnName].ValueAsInt32());
                }
                return m_Department;
            }
            set 
            { 
                // Setting null resets the cache to an empty Department and writes DBNull.Value to
                // the DepartmentID column, which keeps the field and the column in step.
                if (value == null)
                {
                    m_Department = new Department();
                    this[m_DepartmentID_ColumnName].Value = DBNull.Value;
                }
                else
                {
                    m_Department = value;
                    // The assigned object becomes the cache. If it is still new and its ID is
                    // positive, the next get calls Read on that same object.
                    this[m_DepartmentID_ColumnName].Value  = m_Department.ID; 
                }
            }
        }
        /// <summary>
        /// User for this record, loaded lazily through the UserID property rather than the raw
        /// column.
        /// </summary>
        public User User
        {
            get 
            {
                if (m_User == null) m_User = new User();
                // Same rule as Department: a Read happens only while the cached User is new and
                // UserID is positive.
                if (m_User.IsNew && UserID > 0)
                {
                    m_User.Read(UserID);
                }
                return m_User;
            }
            set 
            { 
                // Setting null resets the cache to an empty User and assigns null to the UserID
                // column value.
                if (value == null)
                {
                    m_User = new User();
                    this[m_UserID_ColumnName].Value = null;
                }
                else
                {
                    m_User = value;
                    // Writes the ID through the UserID property, which stores it in the same
                    // UserID column the getter keys on.
                    UserID = value.ID; 
                }
            }
        }
        /// <summary>
        /// Like every column property below, the setter stores the value in the named column, and
        /// the getter converts it back with the matching ValueAs* helper.
        /// </summary>
        public string RecordNo
        {
            set { this[m_RecordNo_ColumnName].Value = value; }
            get { return this[m_RecordNo_ColumnName].ValueAsString(); }
        }
        /// <summary>
        /// Stored as the enum's underlying int and cast back on read. A stored number with no
        /// matching OrderStatuses member still comes back as that undeclared enum value instead of
        /// failing.
        /// </summary>
        public OrderStatuses Status
        {
            set { this[m_Status_ColumnName].Value = (int)value; }
            get { return (OrderStatuses)this[m_Status_ColumnName].ValueAsInt32(); }
        }
        /// <summary>
        /// Write fills this from GetOrderDate whenever it reads as DateTime.MinValue. Leaving it
        /// unset before saving therefore yields the latest axle time, then RecordCreated, then the
        /// current time.
        /// </summary>
        public DateTime RecordDate
        {
            set { this[m_RecordDate_ColumnName].Value = value; }
            get { return this[m_RecordDate_ColumnName].ValueAsDate(); }
        }
        /// <summary>
        /// The User getter loads by this value. Setting it does not reset an already loaded m_User,
        /// so User keeps returning the cached object until User itself is reassigned.
        /// </summary>
        public int UserID
        {
            set { this[m_UserID_ColumnName].Value = value; }
            get { return this[m_UserID_ColumnName].ValueAsInt32(); }
        }
        public bool Direction
        {
            set { this[m_Direction_ColumnName].Value = value; }
            get { return this[m_Direction_ColumnName].ValueAsBoolean(); }
        }
        public string Interstate
        {
            set { this[m_Interstate_ColumnName].Value = value; }
            get { return this[m_Interstate_ColumnName].ValueAsString(); }
        }
        /// <summary>
        /// This IsEmpty is a stored column of the record and says nothing about whether the object
        /// holds data.
        /// </summary>
        public bool IsEmpty
        {
            set { this[m_IsEmpty_ColumnName].Value = value; }
            get { return this[m_IsEmpty_ColumnName].ValueAsBoolean(); }
        }
        public bool NoPlate
        {
            set { this[m_NoPlate_ColumnName].Value = value; }
            get { return this[m_NoPlate_ColumnName].ValueAsBoolean(); }
        }
        public string Class
        {
            set { this[m_Class_ColumnName].Value = value; }
            get { return this[m_Class_ColumnName].ValueAsString(); }
        }
        public string PlateNo
        {
            set { this[m_PlateNo_ColumnName].Value = value; }
            get { return this[m_PlateNo_ColumnName].ValueAsString(); }
        }
        public string PlateState
        {
            set { this[m_PlateState_ColumnName].Value = value; }
            get { return this[m_PlateState_ColumnName].ValueAsString(); }
        }
        public string Carrier
        {
            set { this[m_Carrier_ColumnName].Value = value; }
            get { return this[m_Carrier_ColumnName].ValueAsString(); }
        }
        public string DOTNumber
        {
            set { this[m_DOTNumber_ColumnName].Value = value; }
            get { return this[m_DOTNumber_ColumnName].ValueAsString(); }
        }
        public string Comments
        {
            set { this[m_Comments_ColumnName].Value = value; }
            get { return this[m_Comments_ColumnName].ValueAsString(); }
        }
        /// <summary>
        /// ScaleDirection is a string column separate from the boolean Direction above, and the two
        /// are set independently.
        /// </summary>
        public string ScaleDirection
        {
            set { this[m_ScaleDirection_ColumnName].Value = value; }
            get { return this[m_ScaleDirection_ColumnName].ValueAsString(); }
        }
        public string CargoType
        {
            set { this[m_CargoType_ColumnName].Value = value; }
            get { return this[m_CargoType_ColumnName].ValueAsString(); }
        }
        /// <summary>
        /// The axle properties take nullable decimals, so the setter can store null into the
        /// column. The getter returns whatever ValueAsDecimal yields for that column.
        /// </summary>
        public decimal? Axle1
        {
            set { this[m_Axle1_ColumnName].Value = value; }
            get { return this[m_Axle1_ColumnName].ValueAsDecimal(); }
        }
        public decimal? Axle2
        {
            set { this[m_Axle2_ColumnName].Value = value; }
            get { return this[m_Axle2_ColumnName].ValueAsDecimal(); }
        }
        public decimal? Axle3
        {
            set { this[m_Axle3_ColumnName].Value = value; }
            get { return this[m_Axle3_ColumnName].ValueAsDecimal(); }
        }
        public decimal? Axle4
        {
            set { this[m_Axle4_ColumnName].Value = value; }
            get { return this[m_Axle4_ColumnName].ValueAsDecimal(); }
        }
        public decimal? Axle5
        {
            set { this[m_Axle5_ColumnName].Value = value; }
            get { return this[m_Axle5_ColumnName].ValueAsDecimal(); }
        }
        public decimal? Axle6
        {
            set { this[m_Axle6_ColumnName].Value = value; }
            get { return this[m_Axle6_ColumnName].ValueAsDecimal(); }
        }
        public decimal? Axle7
        {
            set { this[m_Axle7_ColumnName].Value = value; }
            get { return this[m_Axle7_ColumnName].ValueAsDecimal(); }
        }
        public decimal? Axle8
        {
            set { this[m_Axle8_ColumnName].Value = value; }
            get { return this[m_Axle8_ColumnName].ValueAsDecimal(); }
        }
        public decimal? Axle9
        {
            set { this[m_Axle9_ColumnName].Value = value; }
            get { return this[m_Axle9_ColumnName].ValueAsDecimal(); }
        }
        /// <summary>
        /// Each of the nine axle timestamps feeds GetOrderDate. A timestamp reading as
        /// DateTime.MinValue loses to any real time there, because the latest of the nine wins.
        /// </summary>
        public DateTime Axle1_DateTime
        {
            set { this[m_Axle1DateTime_ColumnName].Value = value; }
            get { return this[m_Axle1DateTime_ColumnName].ValueAsDate(); }
        }
        public DateTime Axle2_DateTime
        {
            set { this[m_Axle2DateTime_ColumnName].Value = value; }
            get { return this[m_Axle2DateTime_ColumnName].ValueAsDate(); }
        }
        public DateTime Axle3_DateTime
        {
            set { this[m_Axle3DateTime_ColumnName].Value = value; }
            get { return this[m_Axle3DateTime_ColumnName].ValueAsDate(); }
        }
        public DateTime Axle4_DateTime
        {
            set { this[m_Axle4DateTime_ColumnName].Value = value; }
            get { return this[m_Axle4DateTime_ColumnName].ValueAsDate(); }
        }
        public DateTime Axle5_DateTime
        {
            set { this[m_Axle5DateTime_ColumnName].Value = value; }
            get { return this[m_Axle5DateTime_ColumnName].ValueAsDate(); }
        }
        public DateTime Axle6_DateTime
        {
            set { this[m_Axle6DateTime_ColumnName].Value = value; }
            get { return this[m_Axle6DateTime_ColumnName].ValueAsDate(); }
        }
        public DateTime Axle7_DateTime
        {
            set { this[m_Axle7DateTime_ColumnName].Value = value; }
            get { return this[m_Axle7DateTime_ColumnName].ValueAsDate(); }
        }
        public DateTime Axle8_DateTime
        {
            set { this[m_Axle8DateTime_ColumnName].Value = value; }
            get { return this[m_Axle8DateTime_ColumnName].ValueAsDate(); }
        }
        public DateTime Axle9_DateTime
        {
            set { this[m_Axle9DateTime_ColumnName].Value = value; }
            get { return this[m_Axle9DateTime_ColumnName].ValueAsDate(); }
        }
        /// <summary>
        /// Unlike the axle properties, this is a non-nullable decimal, so null cannot be stored
        /// through this property.
        /// </summary>
        public decimal NetWeight
        {
            set { this[m_NetWeight_ColumnName].Value = value; }
            get { return this[m_NetWeight_ColumnName].ValueAsDecimal(); }
        }
        public string PermitNo
        {
            set { this[m_PermitNo_ColumnName].Value = value; }
            get { return this[m_PermitNo_ColumnName].ValueAsString(); }
        }
        /// <summary>
        /// SendPermit is only a stored flag here: nothing in this class acts on it, and
        /// PermitEmailDate is set independently of it.
        /// </summary>
        public bool SendPermit
        {
            set { this[m_SendPermit_ColumnName].Value = value; }
            get { return this[m_SendPermit_ColumnName].ValueAsBoolean(); }
        }
        public bool Corrected
        {
            set { this[m_Corrected_ColumnName].Value = value; }
            get { return this[m_Corrected_ColumnName].ValueAsBoolean(); }
        }
        public bool Measured
        {
            set { this[m_Measured_ColumnName].Value = value; }
            get { return this[m_Measured_ColumnName].ValueAsBoolean(); }
        }
        public bool Reweighed
        {
            set { this[m_Reweighed_ColumnName].Value = value; }
            get { return this[m_Reweighed_ColumnName].ValueAsBoolean(); }
        }
        public bool StopMovement
        {
            set { this[m_StopMovement_ColumnName].Value = value; }
            get { return this[m_StopMovement_ColumnName].ValueAsBoolean(); }
        }
        /// <summary>
        /// Overweight, Shifted and Offloaded each pair a flag with a separate amount column. The
        /// two are set and read independently, so nothing here ties an amount to its flag.
        /// </summary>
        public bool Overweight
        {
            set { this[m_Overweight_ColumnName].Value = value; }
            get { return this[m_Overweight_ColumnName].ValueAsBoolean(); }
        }
        public decimal OverweightAmt
        {
            set { this[m_OverweightAmt_ColumnName].Value = value; }
            get { return this[m_OverweightAmt_ColumnName].ValueAsDecimal(); }
        }
        public bool Shifted
        {
            set { this[m_Shifted_ColumnName].Value = value; }
            get { return this[m_Shifted_ColumnName].ValueAsBoolean(); }
        }
        public decimal ShiftedAmt
        {
            set { this[m_ShiftedAmt_ColumnName].Value = value; }
            get { return this[m_ShiftedAmt_ColumnName].ValueAsDecimal(); }
        }
        public bool Offloaded
        {
            set { this[m_Offloaded_ColumnName].Value = value; }
            get { return this[m_Offloaded_ColumnName].ValueAsBoolean(); }
        }
        public decimal OffloadedAmt
        {
            set { this[m_OffloadedAmt_ColumnName].Value = value; }
            get { return this[m_OffloadedAmt_ColumnName].ValueAsDecimal(); }
        }
        public bool OutOfService
        {
            set { this[m_OutOfService_ColumnName].Value = value; }
            get { return this[m_OutOfService_ColumnName].ValueAsBoolean(); }
        }
        /// <summary>
        /// Spacings are kept as strings, so no numeric check or conversion happens on the way in or
        /// out.
        /// </summary>
        public string AxleSpace1
        {
            set { this[m_AxleSpace1_ColumName].Value = value; }
            get { return this[m_AxleSpace1_ColumName].ValueAsString(); }
        }
        public string AxleSpace2
        {
            set { this[m_AxleSpace2_ColumName].Value = value; }
            get { return this[m_AxleSpace2_ColumName].ValueAsString(); }
        }
        public string AxleSpace3
        {
            set { this[m_AxleSpace3_ColumName].Value = value; }
            get { return this[m_AxleSpace3_ColumName].ValueAsString(); }
        }
        public string AxleSpace4
        {
            set { this[m_AxleSpace4_ColumName].Value = value; }
            get { return this[m_AxleSpace4_ColumName].ValueAsString(); }
        }
        public string AxleSpace5
        {
            set { this[m_AxleSpace5_ColumName].Value = value; }
            get { return this[m_AxleSpace5_ColumName].ValueAsString(); }
        }
        public string AxleSpace6
        {
            set { this[m_AxleSpace6_ColumName].Value = value; }
            get { return this[m_AxleSpace6_ColumName].ValueAsString(); }
        }
        public string AxleSpace7
        {
            set { this[m_AxleSpace7_ColumName].Value = value; }
            get { return this[m_AxleSpace7_ColumName].ValueAsString(); }
        }
        public string AxleSpace8
        {
            set { this[m_AxleSpace8_ColumName].Value = value; }
            get { return this[m_AxleSpace8_ColumName].ValueAsString(); }
        }
        public string AxleSpace9
        {
            set { this[m_AxleSpace9_ColumName].Value = value; }
            get { return this[m_AxleSpace9_ColumName].ValueAsString(); }
        }
        public string AxleSpace10
        {
            set { this[m_AxleSpace10_ColumName].Value = value; }
            get { return this[m_AxleSpace10_ColumName].ValueAsString(); }
        }
        public string AxleSpace11
        {
            set { this[m_AxleSpace11_ColumName].Value = value; }
            get { return this[m_AxleSpace11_ColumName].ValueAsString(); }
        }
        public string AxleSpace12
        {
            set { this[m_AxleSpace12_ColumName].Value = value; }
            get { return this[m_AxleSpace12_ColumName].ValueAsString(); }
        }
        public string AxleSpace13
        {
            set { this[m_AxleSpace13_ColumName].Value = value; }
            get { return this[m_AxleSpace13_ColumName].ValueAsString(); }
        }
        public string AxleSpace14
        {
            set { this[m_AxleSpace14_ColumName].Value = value; }
            get { return this[m_AxleSpace14_ColumName].ValueAsString(); }
        }
        public string AxleSpace15
        {
            set { this[m_AxleSpace15_ColumName].Value = value; }
            get { return this[m_AxleSpace15_ColumName].ValueAsString(); }
        }
        public string AxleSpace16
        {
            set { this[m_AxleSpace16_ColumName].Value = value; }
            get { return this[m_AxleSpace16_ColumName].ValueAsString(); }
        }        
        /// <summary>
        /// Tire sizes are decimals, while TireSizeMU below is a separate string column. The sixteen
        /// sizes match the sixteen AxleSpace columns in count.
        /// </summary>
        public decimal TireSize1
        {
            set { this[m_TireSize1_ColumnName].Value = value; }
            get { return this[m_TireSize1_ColumnName].ValueAsDecimal(); }
        }
        public decimal TireSize2
        {
            set { this[m_TireSize2_ColumnName].Value = value; }
            get { return this[m_TireSize2_ColumnName].ValueAsDecimal(); }
        }
        public decimal TireSize3
        {
            set { this[m_TireSize3_ColumnName].Value = value; }
            get { return this[m_TireSize3_ColumnName].ValueAsDecimal(); }
        }
        public decimal TireSize4
        {
            set { this[m_TireSize4_ColumnName].Value = value; }
            get { return this[m_TireSize4_ColumnName].ValueAsDecimal(); }
        }
        public decimal TireSize5
        {
            set { this[m_TireSize5_ColumnName].Value = value; }
            get { return this[m_TireSize5_ColumnName].ValueAsDecimal(); }
        }
        public decimal TireSize6
        {
            set { this[m_TireSize6_ColumnName].Value = value; }
            get { return this[m_TireSize6_ColumnName].ValueAsDecimal(); }
        }
        public decimal TireSize7
        {
            set { this[m_TireSize7_ColumnName].Value = value; }
            get { return this[m_TireSize7_ColumnName].ValueAsDecimal(); }
        }
        public decimal TireSize8
        {
            set { this[m_TireSize8_ColumnName].Value = value; }
            get { return this[m_TireSize8_ColumnName].ValueAsDecimal(); }
        }
        public decimal TireSize9
        {
            set { this[m_TireSize9_ColumnName].Value = value; }
            get { return this[m_TireSize9_ColumnName].ValueAsDecimal(); }
        }
        public decimal TireSize10
        {
            set { this[m_TireSize10_ColumnName].Value = value; }
            get { return this[m_TireSize10_ColumnName].ValueAsDecimal(); }
        }
        public decimal TireSize11
        {
            set { this[m_TireSize11_ColumnName].Value = value; }
            get { return this[m_TireSize11_ColumnName].ValueAsDecimal(); }
        }
        public decimal TireSize12
        {
            set { this[m_TireSize12_ColumnName].Value = value; }
            get { return this[m_TireSize12_ColumnName].ValueAsDecimal(); }
        }
        public decimal TireSize13
        {
            set { this[m_TireSize13_ColumnName].Value = value; }
            get { return this[m_TireSize13_ColumnName].ValueAsDecimal(); }
        }
        public decimal TireSize14
        {
            set { this[m_TireSize14_ColumnName].Value = value; }
            get { return this[m_TireSize14_ColumnName].ValueAsDecimal(); }
        }
        public decimal TireSize15
        {
            set { this[m_TireSize15_ColumnName].Value = value; }
            get { return this[m_TireSize15_ColumnName].ValueAsDecimal(); }
        }
        public decimal TireSize16
        {
            set { this[m_TireSize16_ColumnName].Value = value; }
            get { return this[m_TireSize16_ColumnName].ValueAsDecimal(); }
        }
        public string TireSizeMU
        {
            set { this[m_TireSizeMU_ColumnName].Value = value; }
            get { return this[m_TireSizeMU_ColumnName].ValueAsString(); }
        }
        /// <summary>
        /// The overall and inner dimensions and VehicleHeight are plain strings, so whatever text
        /// is set is stored unchanged.
        /// </summary>
        public string OverallLength
        {
            set { this[m_OverallLength_ColumnName].Value = value; }
            get { return this[m_OverallLength_ColumnName].ValueAsString(); }
        }
        public string OverallWidth
        {
            set { this[m_OverallWidth_ColumnName].Value = value; }
            get { return this[m_OverallWidth_ColumnName].ValueAsString(); }
        }
        public string InnerLength
        {
            set { this[m_InnerLength_ColumnName].Value = value; }
            get { return this[m_InnerLength_ColumnName].ValueAsString(); }
        }
        public string Citation1
        {
            set { this[m_Citation1_ColumnName].Value = value; }
            get { return this[m_Citation1_ColumnName].ValueAsString(); }
        }
        public string Citation2
        {
            set { this[m_Citation2_ColumnName].Value = value; }
            get { return this[m_Citation2_ColumnName].ValueAsString(); }
        }
        public string Violation1
        {
            set { this[m_Violation1_ColumnName].Value = value; }
            get { return this[m_Violation1_ColumnName].ValueAsString(); }
        }
        public string Violation2
        {
            set { this[m_Violation2_ColumnName].Value = value; }
            get { return this[m_Violation2_ColumnName].ValueAsString(); }
        }
        public string CompanyMessage
        {
            set { this[m_CompanyMessage_ColumnName].Value = value; }
            get { return this[m_CompanyMessage_ColumnName].ValueAsString(); }
        }
        public string LicenseMessage
        {
            set { this[m_LicenseMessage_ColumnName].Value = value; }
            get { return this[m_LicenseMessage_ColumnName].ValueAsString(); }
        }
        public string VehicleHeight
        {
            set { this[m_VehicleHeight_ColumnName].Value = value; }
            get { return this[m_VehicleHeight_ColumnName].ValueAsString(); }
        }
        public DateTime LastInspectionDate
        {
            set { this[m_LastInspectionDate_ColumnName].Value = value; }
            get { return this[m_LastInspectionDate_ColumnName].ValueAsDate(); }
        }
        /// <summary>
        /// Uses the PermitEmail_DateTime column and reads back through ValueAsDate, like
        /// RecordDate.
        /// </summary>
        public DateTime PermitEmailDate
        {
            set { this[m_PermitEmailDate_ColumnName].Value = value; }
            get { return this[m_PermitEmailDate_ColumnName].ValueAsDate(); }
        }
        #endregion   

        #region Public Members

        /// <summary>
        /// Derives a date for the record: the latest of the nine axle timestamps, else the
        /// inherited RecordCreated, else the current time.
        /// </summary>
        public DateTime GetOrderDate()
        {
            // All nine slots are always added whether set or not, so the list always holds exactly
            // nine items.
            List<DateTime> dtList = new List<DateTime>() { Axle1_DateTime, Axle2_DateTime,
                    Axle3_DateTime, Axle4_DateTime, Axle5_DateTime, Axle6_DateTime,
                    Axle7_DateTime, Axle8_DateTime, Axle9_DateTime };

            // Sorting descending and taking the first gives the latest timestamp. FirstOrDefault
            // never falls back to its default here because the list is never empty. Example: Axle1
            // at 10:00, Axle2 at 10:05 and the other seven at DateTime.MinValue gives 10:05.
            var firstSequenceItem = dtList.OrderByDescending(dateTime => dateTime).FirstOrDefault();

            // The latest value can only be DateTime.MinValue when all nine read as MinValue, so
            // this branch means no axle time was recorded.
            if (firstSequenceItem == DateTime.MinValue)
            {
                // RecordCreated is inherited. When it is also MinValue, the method falls back to
                // the clock.
                if (RecordCreated == DateTime.MinValue)
                {
                    // DateTime.Now is local time, so the result depends on the machine's clock and
                    // time zone at the moment of the call.
                    return DateTime.Now;
                }
                else
                {
                    return RecordCreated;
                }
            }
            else
                return firstSequenceItem;

        }
        /// <summary>
        /// Saves the row inside an explicit transaction, so the RecordDate default and the base
        /// write commit together or roll back together.
        /// </summary>
        public override bool Write()
        {
            // Replaced by the base.Write result and returned only when no exception escapes.
            bool result = true;
            try
            {
                // Only new records are checked; updates to existing rows skip the server-name
                // comparison. The check runs before BeginTransaction, so its query and any
                // department Read it triggers happen outside the transaction.
                if (IsNew && !ValidForReplicationOnDepartment()) throw new InvalidOperationException("InvalidDepartmentForReplication");
                Engine.BeginTransaction();
                
                // Must run before base.Write so the derived date is part of the persisted row. A
                // RecordDate that is already set is left untouched.
                if (RecordDate == DateTime.MinValue)
                {
                    RecordDate = GetOrderDate();
                }
                // The base result is passed through without being inspected before committing.
                result = base.Write();
                // Commits even when base.Write returned false, because only an exception leads to
                // the rollback below.
                Engine.CommitTransaction();
            }
            catch (Exception ex)
            {
                // Failures from the check, the date fill, the base write or the commit all land
                // here and ask the engine to roll back before the exception is rethrown.
                Engine.RollbackTransaction();
                throw ex;
            }

            return result;
        }
        /// <summary>
        /// Decides whether a new record may be written on the connected server, judged by the
        /// department's configured SQL Server name.
        /// </summary>
        public bool ValidForReplicationOnDepartment()
        {
            // Returns true without querying when the department is still new, has no server name,
            // or the engine reports IsReplicationPublication. Reading Department here can itself
            // trigger a database Read of the department.
            if (Department.IsNew || string.IsNullOrEmpty(Department.SQLServerName) || Engine.IsReplicationPublication) return true;
            // @@SERVERNAME is the SQL Server function returning the name of the local server
            // instance the connection runs on.
            string serverName = Engine.ExtecuteSQLReturnResult("SELECT @@SERVERNAME");
            // Both sides are trimmed and lower-cased, so "SRV01 " on the server matches "srv01" on
            // the department. Any other difference returns false, and Write then throws
            // InvalidOperationException for a new record.
            return serverName.Trim().ToLower() == Department.SQLServerName.Trim().ToLower();
        }
        #endregion
    }
}
