/*
 * Maps one row of the Cards table onto typed properties through the base class's column indexer.
 * It also lazily loads the linked records from their ID columns: vehicle, company, department,
 * client, projects, product, supplier, haulier, post code and vehicle weight. Each link setter
 * keeps its cached object and its ID column in step, storing DBNull when the link is cleared.
 * Write saves five of the linked records and then the card row inside one engine transaction,
 * copying the new IDs onto the row in between. AllowFreeWeighing counts this year's orders for the
 * card's department and client against free limits, and leaves the counts for FreeTransactions and
 * FreeWeightDelivered to report.
 */
using System;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects
{
    /// <summary>
    /// A PersistentObject bound to the Cards table that also answers date-validity questions
    /// through ITimeScheduler, delegating them to TimeScheduler.
    /// </summary>
    public class Card : PersistentObject, ITimeScheduler
    {
        #region Constant

        /// <summary>
        /// Passed to the base constructor and to DBAccess.GetNextRefNo, so both the row storage and
        /// the reference-number sequence are keyed on this name.
        /// </summary>
        private const string m_TableName = "Cards";

        /// <summary>
        /// These strings must match the database column names exactly, because every property reads
        /// and writes through this[name] with them.
        /// </summary>
        private const string m_RefNo_ColumnName = "RefNo";
        private const string m_CompanyID_ColumnName = "CompanyID";
        private const string m_DepartmentId_ColumnName = "DepartmentID";
        private const string m_VehicleId_ColumnName = "VehicleID";
        private const string m_ClientId_ColumnName = "ClientID";
        private const string m_CFlag_ColumnName = "CFlag";
        private const string m_ProjectID_ColumnName = "ProjectID";
        private const string m_SupplierProjectID_ColumnName = "SupplierProjectID";
        private const string m_PjFlag_ColumnName = "PjFlag";
        private const string m_ProductId_ColumnName = "ProductID";
        private const string m_PFlag_ColumnName = "PFlag";
        private const string m_NoOfTickets_ColumnName = "NoOfTickets";
        /// <summary>
        /// The TwoUnits column backs the TwoVehicles property, so the property and column names
        /// differ; search by this constant when renaming either one.
        /// </summary>
        private const string m_TwoUnits_ColumnName = "TwoUnits";
        private const string m_Active_ColumnName = "Active";
        /// <summary>
        /// The column is TicketIn while the property is TicketsIn.
        /// </summary>
        private const string m_TicketsIn_ColumnName = "TicketIn";
        private const string m_ProductApproval_ColumnName = "ProductApproval";
        private const string m_ClientGroupApproval_ColumnName = "ClientGroupApproval";
        private const string m_ExternalOrderTXT_ColumnName = "ExternalOrderTXT";
        private const string m_AddNotes_ColumnName = "AddNotes";
        /// <summary>
        /// The property is spelled PriceOnRecipt but the column is PriceOnReceipt; only this
        /// constant ties them together.
        /// </summary>
        private const string m_PriceOnRecipt_ColumnName = "PriceOnReceipt";
        private const string m_ValidFromDate_ColumnName = "ValidFromDate";
        private const string m_ValidToDate_ColumnName = "ValidToDate";
        private const string m_ValidDays_ColumnName = "ValidDays";
        private const string m_ValidFromTime_ColumnName = "ValidFromTime";
        private const string m_ValidToTime_ColumnName = "ValidToTime";
        private const string m_LastBackup_ColumnName = "LastBackup";
        private const string m_Remarks_ColumnName = "Remarks";
        private const string m_SupplierId_ColumnName = "SupplierID";
        private const string m_HaulierId_ColumnName = "HaulierID";
        /// <summary>
        /// Holds the post code's ID, not the post code text; the PostCode property resolves it to a
        /// PostCode object.
        /// </summary>
        private const string m_PostCode_ColumnName = "PostCodeID";
        private const string m_CountyApproval_ColumnName = "CountyApproval";
        private const string m_ProjectTypeApproval_ColumnName = "ProjectTypeApproval";
        private const string m_PrintedRefNo_ColumnName = "PrintedRefNo";
        private const string m_ShowInfo_ColumnName = "ShowInfo";
        private const string m_ANPR_ColumnName = "ANPR";
        private const string m_VehicleWeightID_ColumnName = "VehicleWeightID";
        private const string m_PreviousWeighing_ColumnName = "PreviousWeighing";

        #endregion

        #region Data Members

        /// <summary>
        /// Cached linked objects stay null until their property is first read or set. Write treats
        /// null as "never touched" and skips saving that link. Write saves only vehicle,
        /// department, client, project and product; the other links reach the database only through
        /// their ID columns.
        /// </summary>
        private Company m_Company = null;
        private Vehicle m_Vehicle = null;
        private Department m_Department = null;
        private Client m_Client = null;
        private Project m_Project = null;
        private Project m_SupplierProject = null;
        private Product m_Product = null;
        /// <summary>
        /// Supplier and haulier are Client objects separate from m_Client, each with its own ID
        /// column, so setting one never changes the others.
        /// </summary>
        private Client m_Supplier = null;
        private Client m_Haulier = null;
        private PostCode m_PostCode = null;
        private VehicleWeight m_VehicleWeight = null;

        // Data used for the Free Transaction functionality
        private int m_FreeTransactions = 0;
        /// <summary>
        /// Set only by AllowFreeWeighing, and only when its weight check runs; otherwise it keeps
        /// the value from an earlier call, or 0.
        /// </summary>
        private decimal m_FreeWeightDelivered = 0;

        #endregion

        #region Properties

        /// <summary>
        /// Binds the base row to the Cards table; all column access below goes through that row.
        /// </summary>
        public Card() : base(m_TableName) { }

        public int RefNo
        {
            get
            {
                if (IsNew)
                {
                    // Reading RefNo on a new card reserves the next number for the current company
                    // and stores it in the row. IsDirty is then restored, so simply looking at the
                    // number does not make the card count as edited. Each read while the card is
                    // still new fetches a fresh number.
                    bool wasDirty = IsDirty;
                    this[m_RefNo_ColumnName].Value = DBAccess.GetNextRefNo(m_TableName, BOLibrary.CurrentCompany);
                    IsDirty = wasDirty;
                }
                // For a saved card this returns the stored number without any database call,
                // because the reservation branch runs only while IsNew is true.
                return this[m_RefNo_ColumnName].ValueAsInt32();
            }
            set { this[m_RefNo_ColumnName].Value = value; }
        }

        /// <summary>
        /// Callers always get a non-null Vehicle: an empty new one is created on first access and
        /// is filled from the database only when the VehicleID column holds a positive value.
        /// </summary>
        public Vehicle Vehicle
        {
            get
            {
                if (m_Vehicle == null) m_Vehicle = new Vehicle();
                // The IsNew test means the vehicle is loaded at most once. After it is loaded or
                // assigned, changing the VehicleID column alone does not reload it, so use the
                // setter to switch vehicles.
                if (m_Vehicle.IsNew && this[m_VehicleId_ColumnName].ValueAsInt32() > 0)
                {
                    m_Vehicle.Read(this[m_VehicleId_ColumnName].ValueAsInt32());
                }
                return m_Vehicle;
            }
            // Assigning null both replaces the cache with an empty Vehicle and clears the column.
            // A later get therefore returns that empty object instead of reloading the old one.
            set
            {
                // Set to new vehicle if null
                if (value == null)
                {
                    m_Vehicle = new Vehicle();
                    this[m_VehicleId_ColumnName].Value = DBNull.Value;
                }
                else
                {
                    m_Vehicle = value;
                    // An unsaved vehicle may not have a positive ID yet. Write copies the ID again
                    // after saving the vehicle, so the card row ends up with the real value.
                    this[m_VehicleId_ColumnName].Value = m_Vehicle.ID;
                }
            }
        }

        /// <summary>
        /// Follows the same lazy-load pattern as Vehicle. Write never saves the company, so only
        /// its ID, as held when assigned, reaches the card row.
        /// </summary>
        public Company Company
        {
            get
            {
                if (m_Company == null) m_Company = new Company();
                if (m_Company.IsNew && this[m_CompanyID_ColumnName].ValueAsInt32() > 0)
                {
                    m_Company.Read(this[m_CompanyID_ColumnName].ValueAsInt32());
                }
                return m_Company;
            }
            set
            {
                // Set to new Company if null
                if (value == null)
                {
                    m_Company = new Company();
                    this[m_CompanyID_ColumnName].Value = DBNull.Value;
                }
                else
                {
                    m_Company = value;
                    this[m_CompanyID_ColumnName].Value = m_Company.ID;
                }
            }
        }

        /// <summary>
        /// Same lazy-load pattern. AllowFreeWeighing reads Department.ID, so a card with no
        /// department filters on whatever ID the empty Department object reports.
        /// </summary>
        public Department Department
        {
            get
            {
                if (m_Department == null) m_Department = new Department();
                if (m_Department.IsNew && this[m_DepartmentId_ColumnName].ValueAsInt32() > 0)
                {
                    m_Department.Read(this[m_DepartmentId_ColumnName].ValueAsInt32());
                }
                return m_Department;
            }
            set
            {
                // Set to new Department if null
                if (value == null)
                {
                    m_Department = new Department();
                    this[m_DepartmentId_ColumnName].Value = DBNull.Value;
                }
                else
                {
                    m_Department = value;
                    this[m_DepartmentId_ColumnName].Value = m_Department.ID;
                }
            }
        }

        /// <summary>
        /// Same lazy-load pattern. FreeWeighingEnabled and AllowFreeWeighing both go through this
        /// getter, so either can trigger the client's database read.
        /// </summary>
        public Client Client
        {
            get
            {
                if (m_Client == null) m_Client = new Client();
                if (m_Client.IsNew && this[m_ClientId_ColumnName].ValueAsInt32() > 0)
                {
                    m_Client.Read(this[m_ClientId_ColumnName].ValueAsInt32());
                }
                return m_Client;
            }
            set
            {
                // Set to new Client if null
                if (value == null)
                {
                    m_Client = new Client();
                    this[m_ClientId_ColumnName].Value = DBNull.Value;
                }
                else
                {
                    m_Client = value;
                    this[m_ClientId_ColumnName].Value = m_Client.ID;
                }
            }
        }

        public bool CFlag
        {
            get { return this[m_CFlag_ColumnName].ValueAsBoolean(); }
            set { this[m_CFlag_ColumnName].Value = value; }
        }

        /// <summary>
        /// Same lazy-load pattern, backed by the ProjectID column. Write saves this project when it
        /// has been touched.
        /// </summary>
        public Project Project
        {
            get
            {
                if (m_Project == null) m_Project = new Project();
                if (m_Project.IsNew && this[m_ProjectID_ColumnName].ValueAsInt32() > 0)
                {
                    m_Project.Read(this[m_ProjectID_ColumnName].ValueAsInt32());
                }
                return m_Project;
            }
            set
            {
                // Set to new Project if null
                if (value == null)
                {
                    m_Project = new Project();
                    this[m_ProjectID_ColumnName].Value = DBNull.Value;
                }
                else
                {
                    m_Project = value;
                    this[m_ProjectID_ColumnName].Value = m_Project.ID;
                }
            }
        }

        public bool PjFlag
        {
            get { return this[m_PjFlag_ColumnName].ValueAsBoolean(); }
            set { this[m_PjFlag_ColumnName].Value = value; }
        }

        /// <summary>
        /// Uses the Project type like Project above, but with its own cache and the
        /// SupplierProjectID column. Write does not save it.
        /// </summary>
        public Project SupplierProject
        {
            get
            {
                if (m_SupplierProject == null) m_SupplierProject = new Project();
                if (m_SupplierProject.IsNew && this[m_SupplierProjectID_ColumnName].ValueAsInt32() > 0)
                {
                    m_SupplierProject.Read(this[m_SupplierProjectID_ColumnName].ValueAsInt32());
                }
                return m_SupplierProject;
            }
            set
            {
                // Set to new Project if null
                if (value == null)
                {
                    m_SupplierProject = new Project();
                    this[m_SupplierProjectID_ColumnName].Value = DBNull.Value;
                }
                else
                {
                    m_SupplierProject = value;
                    this[m_SupplierProjectID_ColumnName].Value = m_SupplierProject.ID;
                }
            }

        }

        /// <summary>
        /// Same lazy-load pattern, backed by the ProductID column. Write saves it when touched.
        /// </summary>
        public Product Product
        {
            get
            {
                if (m_Product == null) m_Product = new Product();
                if (m_Product.IsNew && this[m_ProductId_ColumnName].ValueAsInt32() > 0)
                {
                    m_Product.Read(this[m_ProductId_ColumnName].ValueAsInt32());
                }
                return m_Product;
            }
            set
            {
                // Set to new Product if null
                if (value == null)
                {
                    m_Product = new Product();
                    this[m_ProductId_ColumnName].Value = DBNull.Value;
                }
                else
                {
                    m_Product = value;
                    this[m_ProductId_ColumnName].Value = m_Product.ID;
                }
            }
        }

        public bool PFlag
        {
            get { return this[m_PFlag_ColumnName].ValueAsBoolean(); }
            set { this[m_PFlag_ColumnName].Value = value; }
        }

        public int NoOfTickets
        {
            get { return this[m_NoOfTickets_ColumnName].ValueAsInt32(); }
            set { this[m_NoOfTickets_ColumnName].Value = value; }
        }

        public bool TwoVehicles
        {
            get { return this[m_TwoUnits_ColumnName].ValueAsBoolean(); }
            set { this[m_TwoUnits_ColumnName].Value = value; }
        }

        public bool Active
        {
            get { return this[m_Active_ColumnName].ValueAsBoolean(); }
            set { this[m_Active_ColumnName].Value = value; }
        }

        public bool TicketsIn
        {
            get { return this[m_TicketsIn_ColumnName].ValueAsBoolean(); }
            set { this[m_TicketsIn_ColumnName].Value = value; }
        }

        public bool ProductApproval
        {
            get { return this[m_ProductApproval_ColumnName].ValueAsBoolean(); }
            set { this[m_ProductApproval_ColumnName].Value = value; }
        }

        public bool ClientGroupApproval
        {
            get { return this[m_ClientGroupApproval_ColumnName].ValueAsBoolean(); }
            set { this[m_ClientGroupApproval_ColumnName].Value = value; }
        }

        public string ExternalOrderTXT
        {
            get { return this[m_ExternalOrderTXT_ColumnName].ValueAsString(); }
            set { this[m_ExternalOrderTXT_ColumnName].Value = value; }
        }

        public bool AddNotes
        {
            get { return this[m_AddNotes_ColumnName].ValueAsBoolean(); }
            set { this[m_AddNotes_ColumnName].Value = value; }
        }

        public bool PriceOnRecipt
        {
            get { return this[m_PriceOnRecipt_ColumnName].ValueAsBoolean(); }
            set { this[m_PriceOnRecipt_ColumnName].Value = value; }
        }

        public DateTime LastBackup
        {
            get { return this[m_LastBackup_ColumnName].ValueAsDate(); }
            set { this[m_LastBackup_ColumnName].Value = value; }
        }

        public DateTime ValidFromDate
        {
            get { return this[m_ValidFromDate_ColumnName].ValueAsDate(); }
            set { this[m_ValidFromDate_ColumnName].Value = value; }
        }

        public DateTime ValidToDate
        {
            get { return this[m_ValidToDate_ColumnName].ValueAsDate(); }
            set { this[m_ValidToDate_ColumnName].Value = value; }
        }

        public int ValidDays
        {
            get { return this[m_ValidDays_ColumnName].ValueAsInt32(); }
            set { this[m_ValidDays_ColumnName].Value = value; }
        }

        /// <summary>
        /// Valid-from and valid-to times are stored and returned as plain strings; this class
        /// checks no format.
        /// </summary>
        public string ValidFromTime
        {
            get { return this[m_ValidFromTime_ColumnName].ValueAsString(); }
            set { this[m_ValidFromTime_ColumnName].Value = value; }
        }

        public string ValidToTime
        {
            get { return this[m_ValidToTime_ColumnName].ValueAsString(); }
            set { this[m_ValidToTime_ColumnName].Value = value; }
        }

        public string Remarks
        {
            get { return this[m_Remarks_ColumnName].ValueAsString(); }
            set { this[m_Remarks_ColumnName].Value = value; }
        }

        /// <summary>
        /// A Client loaded from SupplierID. Write does not save it, so assign an already-saved
        /// client if the ID must persist.
        /// </summary>
        public Client Supplier
        {
            get
            {
                if (m_Supplier == null) m_Supplier = new Client();
                if (m_Supplier.IsNew && this[m_SupplierId_ColumnName].ValueAsInt32() > 0)
                {
                    m_Supplier.Read(this[m_SupplierId_ColumnName].ValueAsInt32());
                }
                return m_Supplier;
            }
            set
            {
                // Set to new Client if null
                if (value == null)
                {
                    m_Supplier = new Client();
                    this[m_SupplierId_ColumnName].Value = DBNull.Value;
                }
                else
                {
                    m_Supplier = value;
                    this[m_SupplierId_ColumnName].Value = m_Supplier.ID;
                }
            }
        }

        /// <summary>
        /// A Client loaded from HaulierID, following the same rules as Supplier.
        /// </summary>
        public Client Haulier
        {
            get
            {
                if (m_Haulier == null) m_Haulier = new Client();
                if (m_Haulier.IsNew && this[m_HaulierId_ColumnName].ValueAsInt32() > 0)
                {
                    m_Haulier.Read(this[m_HaulierId_ColumnName].ValueAsInt32());
                }
                return m_Haulier;
            }
            set
            {
                // Set to new Client if null
                if (value == null)
                {
                    m_Haulier = new Client();
                    this[m_HaulierId_ColumnName].Value = DBNull.Value;
                }
                else
                {
                    m_Haulier = value;
                    this[m_HaulierId_ColumnName].Value = m_Haulier.ID;
                }
            }
        }

        /// <summary>
        /// The conditions are in the opposite order from the other links but have the same effect:
        /// it loads once, only for a positive ID.
        /// </summary>
        public PostCode PostCode
        {
            get
            {
                if (m_PostCode == null) m_PostCode = new PostCode();
                if (this[m_PostCode_ColumnName].ValueAsInt32() > 0 && m_PostCode.IsNew)
                {
                    m_PostCode.Read(this[m_PostCode_ColumnName].ValueAsInt32());
                }
                return m_PostCode;
            }
            set
            {
                // Set to new PostCode if null
                if (value == null)
                {
                    m_PostCode = new PostCode();
                    this[m_PostCode_ColumnName].Value = DBNull.Value;
                }
                else
                {
                    m_PostCode = value;
                    this[m_PostCode_ColumnName].Value = m_PostCode.ID;
                }
            }
        }

        public bool CountyApproval
        {
            get { return this[m_CountyApproval_ColumnName].ValueAsBoolean(); }
            set { this[m_CountyApproval_ColumnName].Value = value; }
        }

        public bool ProjectTypeApproval
        {
            get { return this[m_ProjectTypeApproval_ColumnName].ValueAsBoolean(); }
            set { this[m_ProjectTypeApproval_ColumnName].Value = value; }
        }

        public int PrintedRefNo
        {
            get { return this[m_PrintedRefNo_ColumnName].ValueAsInt32(); }
            set { this[m_PrintedRefNo_ColumnName].Value = value; }
        }

        public bool ShowInfo
        {
            get { return this[m_ShowInfo_ColumnName].ValueAsBoolean(); }
            set { this[m_ShowInfo_ColumnName].Value = value; }
        }

        public bool ANPR
        {
            get { return this[m_ANPR_ColumnName].ValueAsBoolean(); }
            set { this[m_ANPR_ColumnName].Value = value; }
        }

        public bool PreviousWeighing
        {
            get { return this[m_PreviousWeighing_ColumnName].ValueAsBoolean(); }
            set { this[m_PreviousWeighing_ColumnName].Value = value; }
        }

        /// <summary>
        /// Same lazy-load pattern, backed by VehicleWeightID. Write does not save it.
        /// </summary>
        public VehicleWeight VehicleWeight
        {
            get
            {
                if (m_VehicleWeight == null) m_VehicleWeight = new VehicleWeight();
                if (m_VehicleWeight.IsNew && this[m_VehicleWeightID_ColumnName].ValueAsInt32() > 0)
                {
                    m_VehicleWeight.Read(this[m_VehicleWeightID_ColumnName].ValueAsInt32());
                }
                return m_VehicleWeight;
            }
            set
            {
                // Set to new VehicleWeight if null
                if (value == null)
                {
                    m_VehicleWeight = new VehicleWeight();
                    this[m_VehicleWeightID_ColumnName].Value = DBNull.Value;
                }
                else
                {
                    m_VehicleWeight = value;
                    this[m_VehicleWeightID_ColumnName].Value = m_VehicleWeight.ID;
                }
            }
        }

        #endregion

        #region ITimeScheduler Implementation

        /// <summary>
        /// Passes the whole card to TimeScheduler, which decides the result for the given date.
        /// </summary>
        public bool IsValidOnDate(DateTime date)
        {
            return TimeScheduler.IsValidOnDate(this, date);
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// returns true if successfull
        /// </summary>
        public override bool Write()
        {
            // Linked records are saved first so that new ones get their IDs. Those IDs are copied
            // onto the card row, and the row is written last, all inside one transaction.
            bool writeOK;
            try
            {
                // The transaction groups the linked writes and the card write, so an exception in
                // any of them rolls back all of them.
                Engine.BeginTransaction();
                writeOK = true;
                // The &= is non-short-circuiting, so every touched record is still written after
                // an earlier one returns false. A false result does not roll anything back: the
                // commit still happens and false is returned.
                if (m_Vehicle != null) writeOK &= Vehicle.Write();
                if (m_Department != null) writeOK &= Department.Write();
                if (m_Client != null) writeOK &= Client.Write();
                if (m_Project != null) writeOK &= Project.Write();
                if (m_Product != null) writeOK &= Product.Write();
                // Copy the IDs of the saved linked records onto the card row.
                if (m_Vehicle != null && m_Vehicle.ID > 0) this[m_VehicleId_ColumnName].Value = m_Vehicle.ID;
                // Only positive IDs are copied, so a link whose save did not produce an ID keeps
                // the column value it already had.
                if (m_Department != null && m_Department.ID > 0) this[m_DepartmentId_ColumnName].Value = m_Department.ID;
                if (m_Client != null && m_Client.ID > 0) this[m_ClientId_ColumnName].Value = m_Client.ID;
                if (m_Project != null && m_Project.ID > 0) this[m_ProjectID_ColumnName].Value = m_Project.ID;
                if (m_Product != null && m_Product.ID > 0) this[m_ProductId_ColumnName].Value = m_Product.ID;
                // Runs after the ID copies above so the stored card row refers to the records just
                // saved.
                writeOK &= base.Write();
                Engine.CommitTransaction();
            }
            catch (Exception ex)
            {
                Engine.RollbackTransaction();
                // After the rollback the exception is passed on, so callers see the failure rather
                // than a false result.
                throw ex;
            }
            return writeOK;
        }

        /// <summary>
        /// Returns true if FreeWeighing is configured for this client
        /// </summary>
        public bool FreeWeighingEnabled
        {
            // Reads Flag1 on the group of this card's client, loading the client from the database
            // first if needed.
            get { return Client.ClientGroup.Flag1; }
        }

        /// <summary>
        /// Check if the weighing passes the Free Work condition for the current client
        /// </summary>
        public bool AllowFreeWeighing(int orderID, int freeTransactions, decimal freeWeight)
        {
            // Built from the local clock, so any date in the current year gives 1 January of that
            // year. The queries compare S2_DateTime with > on that date, so an order stamped
            // exactly at midnight on 1 January is not counted.
            DateTime currentYearStart = new DateTime(DateTime.Now.Year, 1, 1);

            // A limit of 0 or less turns this check off and leaves m_FreeTransactions at its
            // previous value.
            if (freeTransactions > 0)
            {
                // Counts this department's and client's orders that are not deleted, have Status 2
                // and fall in the current year. The order being weighed is excluded through
                // orderID, so it is not counted against itself. An order counts when at least one
                // of its lines is not marked IgnoreDelivery; NULL remarks are listed explicitly
                // because <> alone is not true for NULL in SQL.
                m_FreeTransactions = Engine.GetCount(
                    "Orders",
                    "RecordDeleted = 0 AND Status = 2 AND DepartmentID = "
                        + Department.ID.ToString()
                        + " AND ClientID = "
                        + Client.ID.ToString()
                        + " AND S2_DateTime > '"
                        + currentYearStart.ToString("yyyy-MM-dd")
                        + "' AND ID <> "
                        + orderID.ToString()
                        + " AND ID IN (SELECT OrderID FROM OrderLines WHERE Remarks <> 'IgnoreDelivery' OR Remarks IS NULL)");

                // Only earlier orders are compared against the limit. For example, with
                // freeTransactions = 5, four earlier orders give 4 < 5, so the check passes; a
                // fifth earlier order makes it fail.
                if (m_FreeTransactions >= freeTransactions)
                    return false;
            }

            if (freeWeight > 0)
            {
                // Net weight per line is the absolute difference between the two weighings, less
                // any adjustment, with NULL taken as 0. For example, S1 = 12000 and S2 = 4000 with
                // an adjustment of 500 gives 7500. The ABS keeps the result positive whichever
                // weighing was the heavier one. The same order, department, client and date
                // filters apply as in the count above.
                m_FreeWeightDelivered = Engine.GetSum(
                    "OrderLines",
                    "(ABS(dbo.OrderLines.S1_Weight - dbo.OrderLines.S2_Weight) - isnull(dbo.OrderLines.AdjustmentWeight, 0))",
                    "(Remarks <> 'IgnoreDelivery' OR Remarks IS NULL) AND OrderID IN (SELECT ID FROM Orders WHERE RecordDeleted = 0 AND Status = 2 AND DepartmentID = "
                        + Department.ID.ToString()
                        + " AND ClientID = "
                        + Client.ID.ToString()
                        + " AND S2_DateTime > '"
                        + currentYearStart.ToString("yyyy-MM-dd")
                        + "' AND ID <> " + orderID.ToString() + ")");

                // The current order's weight is not added before comparing. For example, a limit
                // of 20000 with 19000 already delivered still allows the weighing, however heavy
                // it is.
                if (m_FreeWeightDelivered >= freeWeight)
                    return false;
            }

            // Reached when every enabled check passed, or when both limits are 0 or less.
            return true;
        }

        /// <summary>
        /// Reports the count from the last AllowFreeWeighing call that ran the transaction check;
        /// it is 0 until then.
        /// </summary>
        public int FreeTransactions
        {
            get { return m_FreeTransactions; }
        }

        /// <summary>
        /// Reports the weight sum from the last AllowFreeWeighing call that ran the weight check.
        /// </summary>
        public decimal FreeWeightDelivered
        {
            get { return m_FreeWeightDelivered; }
        }

        public override string ToString()
        {
            // A new card returns an empty string without reading RefNo, because reading RefNo on a
            // new card reserves a fresh number from the database.
            return IsNew ? String.Empty : RefNo.ToString();
        }

        public bool HasFilters
        {
            get
            {
                // The ID > 0 test short-circuits, so an unsaved card returns false without
                // querying the CardFilters table.
                return ID > 0 && Engine.Exists("CardFilters", $"CardID = {ID}");
            }
        }

        #endregion
    }
}
