/*
 * Maps a weighing ticket and everything hung on it. Scalar columns are read and written through
 * the base column indexer. Linked records go through GetLinked and SetLinked, which cache one
 * object per link and keep the ID column in step; some setters also copy text columns from the
 * linked record. Lines are loaded on first use and written by Write inside one transaction, after
 * the department's running number is assigned. Extra lookups run through Command, Scalar and
 * ReadWhere, which build @p0, @p1, … parameters on Engine's connection and close it afterwards.
 * CopyColumns drives the copy and credit-ticket builders.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects
{
    /// <summary>
    /// A weighing ticket, a row of Orders, with its lines (OrderLines). Linked records are stored as
    /// an ID column and, for client, supplier, haulier, project and vehicle, as copied text columns
    /// that the object setters keep in step (the ExternalOrder pattern). Writing the order writes
    /// its loaded lines in the same transaction.
    /// </summary>
    public class Order : PersistentObject
    {
        #region Private Variables

        private const string m_TableName = "Orders";

        private const string m_DepartmentID_ColumnName = "DepartmentID";
        private const string m_VehicleID_ColumnName = "VehicleID";
        private const string m_VehicleWeightID_ColumnName = "VehicleWeightID";
        private const string m_TrailerID_ColumnName = "TrailerID";
        private const string m_ClientID_ColumnName = "ClientID";
        private const string m_ClientGroupID_ColumnName = "ClientGroupID";
        private const string m_ProjectID_ColumnName = "ProjectID";
        private const string m_ProjectTypeID_ColumnName = "ProjectTypeID";
        private const string m_SupplierID_ColumnName = "SupplierID";
        private const string m_SupplierProjectID_ColumnName = "SupplierProjectID";
        private const string m_SupplierLocationID_ColumnName = "SupplierLocationID";
        private const string m_CustomerLocationID_ColumnName = "CustomerLocationID";
        private const string m_HaulierID_ColumnName = "HaulierID";
        private const string m_ZoneID_ColumnName = "ZoneID";
        private const string m_ExternalOrderID_ColumnName = "ExternalOrderID";
        private const string m_LinkedOrderID_ColumnName = "LinkedOrderID";
        private const string m_StorageID_ColumnName = "StorageID";
        private const string m_TransportRouteID_ColumnName = "TransportRouteID";
        private const string m_ProductLimitID_ColumnName = "ProductLimitID";
        private const string m_UserID_ColumnName = "UserID";
        private const string m_FinishedById_ColumnName = "FinishedById";
        private const string m_UnFinishedById_ColumnName = "UnFinishedById";
        private const string m_TareCleanUserID_ColumnName = "TareCleanUserID";
        private const string m_GrossSupplierUserID_ColumnName = "GrossSupplierUserID";
        private const string m_PostCode_ColumnName = "PostCode";

        private OrderLines m_Lines;
        private Department m_Department;
        private Vehicle m_Vehicle;
        private VehicleWeight m_VehicleWeight;
        private Vehicle m_Trailer;
        private Client m_Client;
        private ClientGroup m_ClientGroup;
        private Project m_Project;
        private ProjectType m_ProjectType;
        private Client m_Supplier;
        private Project m_SupplierProject;
        private Client m_SupplierLocation;
        private Client m_CustomerLocation;
        private Client m_Haulier;
        private TransportZone m_Zone;
        private ExternalOrder m_ExternalOrder;
        private Order m_LinkedOrder;
        private Storage m_Storage;
        private TransportRoute m_TransportRoute;
        private ProductLimit m_ProductLimit;
        private User m_User;
        private User m_FinishedById;
        private User m_UnFinishedById;
        private User m_TareCleanUser;
        private User m_GrossSupplierUser;
        private PostCode m_PostCode;
        private DOT m_DOT;
        /// <summary>
        /// Starts as an empty array rather than null, so the PriceStructure getter can test Length.
        /// </summary>
        private PricingMethod[] m_PriceStructure = new PricingMethod[0];
        #endregion

        #region Construction

        public Order() : base(m_TableName) {}
        #endregion

        #region Linked objects

        // Linked records load lazily, only while the cached object is still new and a positive ID
        // is stored (the rule of the other business objects). Null clears the ID column.
        private T GetLinked<T>(ref T field, string column) where T : PersistentObject, new()
        {
            // The ref parameter lets each property cache into its own field, so each link creates
            // its object at most once.
            if (field == null) field = new T();
            // A zero, negative or DBNull ID leaves the empty object in place. A cached object that
            // has already been read is never reloaded, even if the ID column changes afterwards.
            if (field.IsNew && this[column].ValueAsInt32() > 0)
                field.Read(this[column].ValueAsInt32());
            return field;
        }

        private void SetLinked<T>(ref T field, string column, T value) where T : PersistentObject, new()
        {
            // Null resets the cache to a new, empty object, so later gets return an empty record
            // rather than null.
            if (value == null)
            {
                field = new T();
                this[column].Value = DBNull.Value;
            }
            else
            {
                field = value;
                // Stores the object's ID even if that object is unsaved; a new object's ID is then
                // written into the column as it stands.
                this[column].Value = value.ID;
            }
        }

        /// <summary>
        /// The lines of a saved order are read once, by OrderID in WheighingNo order; a new order
        /// starts with an empty collection. Lines added with OrderLines.AddLine are written with
        /// the order.
        /// </summary>
        public OrderLines Lines
        {
            get
            {
                // Built only once per load; Read sets m_Lines back to null, so the next get reads
                // the lines for the new ID.
                if (m_Lines == null)
                {
                    m_Lines = new OrderLines();
                    // A new order has ID 0 and nothing stored yet, so the database is not queried.
                    if (this.ID > 0)
                    {
                        m_Lines.ReadByOrder(this.ID);
                        // Points every loaded line at this same Order instance, rather than
                        // letting each line load a separate copy of it.
                        foreach (OrderLine line in m_Lines)
                            line.SetOrder(this);
                    }
                }
                return m_Lines;
            }
            // Assigning replaces the collection that Write will save. Null makes the next get
            // build it again, reading the lines if the order is saved.
            set { m_Lines = value; }
        }

        public Department Department
        {
            get { return GetLinked(ref m_Department, m_DepartmentID_ColumnName); }
            set { SetLinked(ref m_Department, m_DepartmentID_ColumnName, value); }
        }

        /// <summary>
        /// Setting a vehicle also copies its ref no and registration number.
        /// </summary>
        public Vehicle Vehicle
        {
            get { return GetLinked(ref m_Vehicle, m_VehicleID_ColumnName); }
            set
            {
                // Sets the ID first, then copies the display columns. A null vehicle stores
                // DBNull, ref no 0 and an empty registration.
                SetLinked(ref m_Vehicle, m_VehicleID_ColumnName, value);
                this["VehicleRefNo"].Value = value == null ? 0 : value.RefNo;
                this["VehicleRegNo"].Value = value == null ? string.Empty : value.RegNo;
            }
        }

        public VehicleWeight VehicleWeight
        {
            get { return GetLinked(ref m_VehicleWeight, m_VehicleWeightID_ColumnName); }
            set { SetLinked(ref m_VehicleWeight, m_VehicleWeightID_ColumnName, value); }
        }

        public Vehicle Trailer
        {
            get { return GetLinked(ref m_Trailer, m_TrailerID_ColumnName); }
            set { SetLinked(ref m_Trailer, m_TrailerID_ColumnName, value); }
        }

        /// <summary>
        /// Setting a client also copies its ref no, name and addresses.
        /// </summary>
        public Client Client
        {
            get { return GetLinked(ref m_Client, m_ClientID_ColumnName); }
            set
            {
                // The copied ClientRefNo and ClientName columns have no public setter, so they can
                // change only here.
                SetLinked(ref m_Client, m_ClientID_ColumnName, value);
                this["ClientRefNo"].Value = value == null ? 0 : value.RefNo;
                this["ClientName"].Value = value == null ? string.Empty : value.Name;
                this.ClientAddress1 = value == null ? string.Empty : value.Address1;
                this.ClientAddress2 = value == null ? string.Empty : value.Address2;
            }
        }

        public ClientGroup ClientGroup
        {
            get { return GetLinked(ref m_ClientGroup, m_ClientGroupID_ColumnName); }
            set { SetLinked(ref m_ClientGroup, m_ClientGroupID_ColumnName, value); }
        }

        /// <summary>
        /// Setting a project also copies its ref no, name and addresses.
        /// </summary>
        public Project Project
        {
            get { return GetLinked(ref m_Project, m_ProjectID_ColumnName); }
            set
            {
                // Clearing the project with null also clears the four copied project columns, to 0
                // or empty text.
                SetLinked(ref m_Project, m_ProjectID_ColumnName, value);
                this.ProjectRefNo = value == null ? 0 : value.RefNo;
                this.ProjectName = value == null ? string.Empty : value.Name;
                this.ProjectAddress1 = value == null ? string.Empty : value.Address1;
                this.ProjectAddress2 = value == null ? string.Empty : value.Address2;
            }
        }

        public ProjectType ProjectType
        {
            get { return GetLinked(ref m_ProjectType, m_ProjectTypeID_ColumnName); }
            set { SetLinked(ref m_ProjectType, m_ProjectTypeID_ColumnName, value); }
        }

        /// <summary>
        /// Setting a supplier also copies its ref no, name and addresses.
        /// </summary>
        public Client Supplier
        {
            get { return GetLinked(ref m_Supplier, m_SupplierID_ColumnName); }
            set
            {
                // Same pattern as Client, writing to the Supplier columns.
                SetLinked(ref m_Supplier, m_SupplierID_ColumnName, value);
                this["SupplierRefNo"].Value = value == null ? 0 : value.RefNo;
                this.SupplierName = value == null ? string.Empty : value.Name;
                this.SupplierAddress1 = value == null ? string.Empty : value.Address1;
                this.SupplierAddress2 = value == null ? string.Empty : value.Address2;
            }
        }

        public Project SupplierProject
        {
            get { return GetLinked(ref m_SupplierProject, m_SupplierProjectID_ColumnName); }
            set { SetLinked(ref m_SupplierProject, m_SupplierProjectID_ColumnName, value); }
        }

        public Client SupplierLocation
        {
            get { return GetLinked(ref m_SupplierLocation, m_SupplierLocationID_ColumnName); }
            set { SetLinked(ref m_SupplierLocation, m_SupplierLocationID_ColumnName, value); }
        }

        public Client CustomerLocation
        {
            get { return GetLinked(ref m_CustomerLocation, m_CustomerLocationID_ColumnName); }
            set { SetLinked(ref m_CustomerLocation, m_CustomerLocationID_ColumnName, value); }
        }

        /// <summary>
        /// Setting a haulier also copies its name and addresses.
        /// </summary>
        public Client Haulier
        {
            get { return GetLinked(ref m_Haulier, m_HaulierID_ColumnName); }
            set
            {
                // The Haulier properties read and write the HaulerName, HaulerAddress1 and
                // HaulerAddress2 columns.
                SetLinked(ref m_Haulier, m_HaulierID_ColumnName, value);
                this.HaulierName = value == null ? string.Empty : value.Name;
                this.HaulierAddress1 = value == null ? string.Empty : value.Address1;
                this.HaulierAddress2 = value == null ? string.Empty : value.Address2;
            }
        }

        public TransportZone Zone
        {
            get { return GetLinked(ref m_Zone, m_ZoneID_ColumnName); }
            set { SetLinked(ref m_Zone, m_ZoneID_ColumnName, value); }
        }

        public ExternalOrder ExternalOrder
        {
            get { return GetLinked(ref m_ExternalOrder, m_ExternalOrderID_ColumnName); }
            set { SetLinked(ref m_ExternalOrder, m_ExternalOrderID_ColumnName, value); }
        }

        public Order LinkedOrder
        {
            get { return GetLinked(ref m_LinkedOrder, m_LinkedOrderID_ColumnName); }
            set { SetLinked(ref m_LinkedOrder, m_LinkedOrderID_ColumnName, value); }
        }

        public Storage Storage
        {
            get { return GetLinked(ref m_Storage, m_StorageID_ColumnName); }
            set { SetLinked(ref m_Storage, m_StorageID_ColumnName, value); }
        }

        public TransportRoute TransportRoute
        {
            get { return GetLinked(ref m_TransportRoute, m_TransportRouteID_ColumnName); }
            set { SetLinked(ref m_TransportRoute, m_TransportRouteID_ColumnName, value); }
        }

        public ProductLimit ProductLimit
        {
            get { return GetLinked(ref m_ProductLimit, m_ProductLimitID_ColumnName); }
            set { SetLinked(ref m_ProductLimit, m_ProductLimitID_ColumnName, value); }
        }

        public User User
        {
            get { return GetLinked(ref m_User, m_UserID_ColumnName); }
            set { SetLinked(ref m_User, m_UserID_ColumnName, value); }
        }

        public User FinishedById
        {
            get { return GetLinked(ref m_FinishedById, m_FinishedById_ColumnName); }
            set { SetLinked(ref m_FinishedById, m_FinishedById_ColumnName, value); }
        }

        public User UnFinishedById
        {
            get { return GetLinked(ref m_UnFinishedById, m_UnFinishedById_ColumnName); }
            set { SetLinked(ref m_UnFinishedById, m_UnFinishedById_ColumnName, value); }
        }

        public User TareCleanUser
        {
            get { return GetLinked(ref m_TareCleanUser, m_TareCleanUserID_ColumnName); }
            set { SetLinked(ref m_TareCleanUser, m_TareCleanUserID_ColumnName, value); }
        }

        public User GrossSupplierUser
        {
            get { return GetLinked(ref m_GrossSupplierUser, m_GrossSupplierUserID_ColumnName); }
            set { SetLinked(ref m_GrossSupplierUser, m_GrossSupplierUserID_ColumnName, value); }
        }

        /// <summary>
        /// Orders keeps the post code as text; the PostCodes row is looked up by that code.
        /// </summary>
        public PostCode PostCode
        {
            get
            {
                if (m_PostCode == null) m_PostCode = new PostCode();
                // The link is by code text, not by ID, so an empty code skips the query and leaves
                // an empty PostCode.
                string code = this[m_PostCode_ColumnName].ValueAsString();
                if (m_PostCode.IsNew && code.Length > 0)
                {
                    // If several non-deleted rows share the code, the lowest ID wins. No match
                    // gives 0, which leaves the cached PostCode new, so a later get queries again.
                    int id = Convert.ToInt32(Scalar("SELECT isnull(min(ID), 0) FROM PostCodes WHERE RecordDeleted = 0 AND PostCode = @p0", code));
                    if (id > 0) m_PostCode.Read(id);
                }
                return m_PostCode;
            }
            set
            {
                // Stores the given object, or an empty one for null. The column receives the code
                // text, or DBNull for null.
                m_PostCode = value ?? new PostCode();
                this[m_PostCode_ColumnName].Value = value == null ? DBNull.Value : value.Code;
            }
        }

        /// <summary>
        /// The DOT record edited with this order; it is not stored on Orders.
        /// </summary>
        public DOT DOT
        {
            get
            {
                // Created on first use and only held in memory. Read does not reset it.
                if (m_DOT == null) m_DOT = new DOT();
                return m_DOT;
            }
        }

        /// <summary>
        /// Pricing methods in priority order for the lines (see OrderLines.TotalOrder and the
        /// editors' price manager). Kept in memory; an order with none of its own takes the first
        /// non-empty structure of its project's, client's and department's price lists, else every
        /// PricingMethod in declaration order.
        /// </summary>
        public PricingMethod[] PriceStructure
        {
            get
            {
                // A structure set on the order wins. An empty array falls through to the price
                // lists.
                if (m_PriceStructure.Length > 0) return m_PriceStructure;
                // Reading each price list loads the project, client and department on first use.
                // Example: with an empty order structure, an empty project list and a client list
                // [A, B], the result is [A, B].
                foreach (PriceList list in new[] { Project.PriceList, Client.PriceList, Department.PriceList })
                    if (list.PriceStructure.Length > 0) return list.PriceStructure;
                // With no structure anywhere, every PricingMethod value is returned, in the order
                // Enum.GetValues gives.
                return (PricingMethod[])Enum.GetValues(typeof(PricingMethod));
            }
            // Null is stored as an empty array, so the getter falls back to the price lists.
            set { m_PriceStructure = value ?? new PricingMethod[0]; }
        }
        #endregion

        #region Column properties

        /// <summary>
        /// Ticket number within the department, given on the first write.
        /// </summary>
        public int DepRunningNo { get { return this["DepRunningNo"].ValueAsInt32(); } }
        /// <summary>
        /// Stored as the enum's int value; a number with no matching member is still cast and
        /// returned.
        /// </summary>
        public OrderStatuses Status { get { return (OrderStatuses)this["Status"].ValueAsInt32(); } set { this["Status"].Value = (int)value; } }
        public bool DFD { get { return this["DFD"].ValueAsBoolean(); } set { this["DFD"].Value = value; } }
        public bool Direction { get { return this["Direction"].ValueAsBoolean(); } set { this["Direction"].Value = value; } }
        public int InvoiceNo { get { return this["InvoiceNo"].ValueAsInt32(); } set { this["InvoiceNo"].Value = value; } }
        /// <summary>
        /// Stored as text; a value that is not a number reads as 0.
        /// </summary>
        public int InvoiceNumber
        {
            // For example, "1042" reads as 1042, while "" or "A12" read as 0, the same as no
            // invoice.
            get { int number; return int.TryParse(this["InvoiceNumber"].ValueAsString(), out number) ? number : 0; }
            // Writing 0 stores the text "0", not an empty column.
            set { this["InvoiceNumber"].Value = value.ToString(); }
        }
        public int ShippingNotesNo { get { return this["ShippingNotesNo"].ValueAsInt32(); } set { this["ShippingNotesNo"].Value = value; } }
        public int VehicleRefNo { get { return this["VehicleRefNo"].ValueAsInt32(); } }
        public string VehicleRegNo { get { return this["VehicleRegNo"].ValueAsString(); } }
        public string VehicleDriver { get { return this["VehicleDriver"].ValueAsString(); } set { this["VehicleDriver"].Value = value; } }
        public long ClientRefNo { get { return this["ClientRefNo"].ValueAsInt64(); } }
        public string ClientName { get { return this["ClientName"].ValueAsString(); } set { this["ClientName"].Value = value; } }
        public string ClientAddress1 { get { return this["ClientAddress1"].ValueAsString(); } set { this["ClientAddress1"].Value = value; } }
        public string ClientAddress2 { get { return this["ClientAddress2"].ValueAsString(); } set { this["ClientAddress2"].Value = value; } }
        public int ProjectRefNo { get { return this["ProjectRefNo"].ValueAsInt32(); } set { this["ProjectRefNo"].Value = value; } }
        public string ProjectName { get { return this["ProjectName"].ValueAsString(); } set { this["ProjectName"].Value = value; } }
        public string ProjectAddress1 { get { return this["ProjectAddress1"].ValueAsString(); } set { this["ProjectAddress1"].Value = value; } }
        public string ProjectAddress2 { get { return this["ProjectAddress2"].ValueAsString(); } set { this["ProjectAddress2"].Value = value; } }
        public int SupplierRefNo { get { return this["SupplierRefNo"].ValueAsInt32(); } }
        public string SupplierName { get { return this["SupplierName"].ValueAsString(); } set { this["SupplierName"].Value = value; } }
        public string SupplierAddress1 { get { return this["SupplierAddress1"].ValueAsString(); } set { this["SupplierAddress1"].Value = value; } }
        public string SupplierAddress2 { get { return this["SupplierAddress2"].ValueAsString(); } set { this["SupplierAddress2"].Value = value; } }
        public int SupplierDriversLicenseID { get { return this["SupplierDriversLicenseID"].ValueAsInt32(); } }
        public string HaulierName { get { return this["HaulerName"].ValueAsString(); } set { this["HaulerName"].Value = value; } }
        public string HaulierAddress1 { get { return this["HaulerAddress1"].ValueAsString(); } set { this["HaulerAddress1"].Value = value; } }
        public string HaulierAddress2 { get { return this["HaulerAddress2"].ValueAsString(); } set { this["HaulerAddress2"].Value = value; } }
        public string OrderTxt { get { return this["OrderTxt"].ValueAsString(); } set { this["OrderTxt"].Value = value; } }
        public string ZoneKm { get { return this["ZoneKm"].ValueAsString(); } set { this["ZoneKm"].Value = value; } }
        public DateTime S1_Datetime { get { return this["S1_DateTime"].ValueAsDate(); } set { this["S1_DateTime"].Value = value; } }
        public DateTime S2_Datetime { get { return this["S2_DateTime"].ValueAsDate(); } set { this["S2_DateTime"].Value = value; } }
        public DateTime DeliveryDate { get { return this["DeliveryDate"].ValueAsDate(); } set { this["DeliveryDate"].Value = value; } }
        public DateTime Finish_DateTime { get { return this["Finished_DateTime"].ValueAsDate(); } set { this["Finished_DateTime"].Value = value; } }
        public DateTime UnFinish_DateTime { get { return this["UnFinished_DateTime"].ValueAsDate(); } set { this["UnFinished_DateTime"].Value = value; } }
        public DateTime OnHoldDate { get { return this["OnHoldDate"].ValueAsDate(); } }
        public bool Payment { get { return this["Payment"].ValueAsBoolean(); } set { this["Payment"].Value = value; } }
        public bool PaymentCard { get { return this["PaymentCard"].ValueAsBoolean(); } set { this["PaymentCard"].Value = value; } }
        public bool PaymentCheck { get { return this["PaymentCheck"].ValueAsBoolean(); } set { this["PaymentCheck"].Value = value; } }
        public bool PaymentACH { get { return this["PaymentACH"].ValueAsBoolean(); } set { this["PaymentACH"].Value = value; } }
        public bool PaymentClientBalance { get { return this["PaymentClientBalance"].ValueAsBoolean(); } set { this["PaymentClientBalance"].Value = value; } }
        public OrderPaymentStatus PaymentStatus { get { return (OrderPaymentStatus)this["PaymentStatus"].ValueAsInt32(); } set { this["PaymentStatus"].Value = (int)value; } }
        public decimal AmountPaidCash { get { return this["AmountPaidCash"].ValueAsDecimal(); } set { this["AmountPaidCash"].Value = value; } }
        public decimal AmountPaidCheck { get { return this["AmountPaidCheck"].ValueAsDecimal(); } set { this["AmountPaidCheck"].Value = value; } }
        public decimal AmountPaidCard { get { return this["AmountPaidCard"].ValueAsDecimal(); } set { this["AmountPaidCard"].Value = value; } }
        public decimal AmountPaidACH { get { return this["AmountPaidACH"].ValueAsDecimal(); } set { this["AmountPaidACH"].Value = value; } }
        public decimal AmountPaidClientBalance { get { return this["AmountPaidClientBalance"].ValueAsDecimal(); } set { this["AmountPaidClientBalance"].Value = value; } }
        public decimal AmountDispensed { get { return this["AmountDispensed"].ValueAsDecimal(); } set { this["AmountDispensed"].Value = value; } }
        public bool CashMachineUsed { get { return this["CashMachineUsed"].ValueAsBoolean(); } set { this["CashMachineUsed"].Value = value; } }
        public int CashDrawerID { get { return this["CashDrawerID"].ValueAsInt32(); } }
        public bool BypassCashDrawerUpdate { get { return this["BypassCashDrawerUpdate"].ValueAsBoolean(); } }
        public string CardTransactionDetails { get { return this["CardTransactionDetails"].ValueAsString(); } set { this["CardTransactionDetails"].Value = value; } }
        public int CheckNumber { get { return this["CheckNumber"].ValueAsInt32(); } }
        public string CheckMadeTo { get { return this["CheckMadeTo"].ValueAsString(); } set { this["CheckMadeTo"].Value = value; } }
        public DateTime CheckIssuedDate { get { return this["CheckIssuedDate"].ValueAsDate(); } set { this["CheckIssuedDate"].Value = value; } }
        public bool PrintPrice { get { return this["PrintPrice"].ValueAsBoolean(); } set { this["PrintPrice"].Value = value; } }
        public bool FixedPrice { get { return this["FixedPrice"].ValueAsBoolean(); } set { this["FixedPrice"].Value = value; } }
        public decimal MinimumCharge { get { return this["MinimumCharge"].ValueAsDecimal(); } set { this["MinimumCharge"].Value = value; } }
        public int ExportedID { get { return this["ExportedID"].ValueAsInt32(); } set { this["ExportedID"].Value = value; } }
        public int LawExportedID { get { return this["LawExportedID"].ValueAsInt32(); } set { this["LawExportedID"].Value = value; } }
        public int TempExportedID { get { return this["TempExportedID"].ValueAsInt32(); } set { this["TempExportedID"].Value = value; } }
        public int CreditFromID { get { return this["CreditFromID"].ValueAsInt32(); } }
        public string CreditReason { get { return this["CreditReason"].ValueAsString(); } set { this["CreditReason"].Value = value; } }
        public string CreditApproval { get { return this["CreditApproval"].ValueAsString(); } set { this["CreditApproval"].Value = value; } }
        public string ReferenceNo { get { return this["ReferenceNo"].ValueAsString(); } set { this["ReferenceNo"].Value = value; } }
        public string InvoiceRef { get { return this["InvoiceRef"].ValueAsString(); } }
        public string Notes { get { return this["Notes"].ValueAsString(); } set { this["Notes"].Value = value; } }
        public string Notes2 { get { return this["Notes2"].ValueAsString(); } set { this["Notes2"].Value = value; } }
        public int CardRefNo { get { return this["CardRefNo"].ValueAsInt32(); } set { this["CardRefNo"].Value = value; } }
        public string CountyNo { get { return this["CountyNo"].ValueAsString(); } set { this["CountyNo"].Value = value; } }
        public bool CountyManualInput { get { return this["CountyManualInput"].ValueAsBoolean(); } }
        public bool AllFieldsRequired { get { return this["AllFieldsRequired"].ValueAsBoolean(); } set { this["AllFieldsRequired"].Value = value; } }
        public decimal OrderedQuantity { get { return this["OrderedQuantity"].ValueAsDecimal(); } set { this["OrderedQuantity"].Value = value; } }
        public decimal OrderedQuantity2 { get { return this["OrderedQuantity2"].ValueAsDecimal(); } set { this["OrderedQuantity2"].Value = value; } }
        public string TransportRouteTxt { get { return this["TransportRouteTxt"].ValueAsString(); } set { this["TransportRouteTxt"].Value = value; } }
        public decimal TarePainted { get { return this["TarePainted"].ValueAsDecimal(); } set { this["TarePainted"].Value = value; } }
        public decimal TareClean { get { return this["TareClean"].ValueAsDecimal(); } set { this["TareClean"].Value = value; } }
        public DateTime TareClean_DateTime { get { return this["TareClean_DateTime"].ValueAsDate(); } set { this["TareClean_DateTime"].Value = value; } }
        public decimal GrossSupplier { get { return this["GrossSupplier"].ValueAsDecimal(); } set { this["GrossSupplier"].Value = value; } }
        public DateTime GrossSupplier_DateTime { get { return this["GrossSupplier_DateTime"].ValueAsDate(); } set { this["GrossSupplier_DateTime"].Value = value; } }
        public string TrailerTag { get { return this["TrailerTag"].ValueAsString(); } set { this["TrailerTag"].Value = value; } }
        public string TrailerMake { get { return this["TrailerMake"].ValueAsString(); } set { this["TrailerMake"].Value = value; } }
        public string TrailerModel { get { return this["TrailerModel"].ValueAsString(); } set { this["TrailerModel"].Value = value; } }
        public string FaceImagePath { get { return this["FaceImagePath"].ValueAsString(); } }
        public string SignaturePath { get { return this["SignaturePath"].ValueAsString(); } set { this["SignaturePath"].Value = value; } }
        public string FingerPrintPath { get { return this["FingerPrintPath"].ValueAsString(); } set { this["FingerPrintPath"].Value = value; } }
        public string FingerPrint2Path { get { return this["FingerPrint2Path"].ValueAsString(); } set { this["FingerPrint2Path"].Value = value; } }
        public string DeclarationHW { get { return this["DeclarationHW"].ValueAsString(); } set { this["DeclarationHW"].Value = value; } }
        public bool SentSMS { get { return this["SentSMS"].ValueAsBoolean(); } set { this["SentSMS"].Value = value; } }
        public bool ANPR { get { return this["ANPR"].ValueAsBoolean(); } }
        public string Custom1 { get { return this["Custom1"].ValueAsString(); } set { this["Custom1"].Value = value; } }
        public string Custom2 { get { return this["Custom2"].ValueAsString(); } set { this["Custom2"].Value = value; } }
        public string Custom3 { get { return this["Custom3"].ValueAsString(); } set { this["Custom3"].Value = value; } }
        public string Custom4 { get { return this["Custom4"].ValueAsString(); } set { this["Custom4"].Value = value; } }
        public string Custom5 { get { return this["Custom5"].ValueAsString(); } set { this["Custom5"].Value = value; } }

        /// <summary>
        /// Images are kept as text columns, each character one byte of the PNG (code page 1252),
        /// as User.Signature does. An empty or undecodable column gives null.
        /// </summary>
        public Bitmap Signature { get { return GetImage("Signature"); } set { SetImage("Signature", value); } }
        public Bitmap Fingerprint { get { return GetImage("Fingerprint"); } }
        public Bitmap Fingerprint_2 { get { return GetImage("Fingerprint_2"); } }

        private Bitmap GetImage(string column)
        {
            try
            {
                // No image stored: under Mono a Bitmap read from no data is not refused but unusable.
                if (this[column].ValueAsString().Length == 0)
                    return null;
                // Code page 1252 turns each character back into one byte, reversing SetImage.
                MemoryStream stream = new MemoryStream(ASCIIEncoding.GetEncoding(1252).GetBytes(this[column].ValueAsString()));
                return new Bitmap(stream);
            }
            catch
            {
                return null;
            }
        }

        private void SetImage(string column, Bitmap value)
        {
            if (value == null)
            {
                // Null clears the column, and GetImage then returns null.
                this[column].Value = DBNull.Value;
                return;
            }
            MemoryStream stream = new MemoryStream();
            // Always re-encodes as PNG, whatever format the Bitmap came from.
            value.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
            byte[] buffer = stream.ToArray();
            // Each byte becomes one character, so the text is as long as the PNG data.
            this[column].Value = ASCIIEncoding.GetEncoding(1252).GetString(buffer, 0, buffer.Length);
        }
        #endregion

        #region Totals and payments

        public decimal TotalOrder()
        {
            // Touching Lines loads them from the database if they are not in memory yet.
            return Lines.TotalOrder();
        }

        /// <summary>
        /// Scrap purchases are paid out by check or in cash: the order total goes to the check
        /// amount when the order is paid by check, otherwise to the cash amount.
        /// </summary>
        public void UpdateTotalsForScrap()
        {
            // For example, a total of 250 with PaymentCheck set gives check 250 and cash 0;
            // without it, cash 250 and check 0.
            decimal total = Lines.TotalOrder();
            AmountPaidCheck = PaymentCheck ? total : 0;
            AmountPaidCash = PaymentCheck ? 0 : total;
        }

        /// <summary>
        /// The payment types flagged on the order.
        /// </summary>
        public List<PaymentTypes> GetPaymentTypes()
        {
            List<PaymentTypes> types = new List<PaymentTypes>();
            // Flags are checked in this fixed order; several can be set at once, and none gives an
            // empty list.
            if (Payment) types.Add(PaymentTypes.Cash);
            if (PaymentCheck) types.Add(PaymentTypes.Check);
            if (PaymentCard) types.Add(PaymentTypes.Card);
            if (PaymentACH) types.Add(PaymentTypes.ACH);
            if (PaymentClientBalance) types.Add(PaymentTypes.Client_Balance);
            return types;
        }

        /// <summary>
        /// The payments (Payments rows) of a saved order.
        /// </summary>
        public GenericCollection Payments
        {
            get
            {
                // A new order has ID 0, so the query normally returns no rows.
                return ReadWhere("Payments", "RecordDeleted = 0 AND OrderID = @p0", "ID", this.ID);
            }
        }

        public decimal PaymentsValue
        {
            // An order without payments sums to 0.
            get { return Payments.Cast<Payment>().Sum(p => p.Value); }
        }

        /// <summary>
        /// Amount already paid on the order per payment type, from its payment details. Every type
        /// is present, 0 when nothing was paid with it.
        /// </summary>
        public Dictionary<PaymentTypes, decimal> PreviouslyPaid
        {
            get
            {
                Dictionary<PaymentTypes, decimal> paid = new Dictionary<PaymentTypes, decimal>();
                // Every defined type is preset to 0, so the += below never hits a missing key for
                // a defined type.
                foreach (PaymentTypes type in Enum.GetValues(typeof(PaymentTypes)))
                    paid[type] = 0;
                // Skips the query for an unsaved order and returns the zeros.
                if (this.ID == 0) return paid;
                foreach (PaymentDetails detail in ReadWhere("PaymentDetails", "RecordDeleted = 0 AND OrderID = @p0", "ID", this.ID))
                    paid[detail.Payment.Type] += detail.Amount;
                return paid;
            }
        }

        /// <summary>
        /// The party that pays: the client, or the supplier when there is no client.
        /// </summary>
        public Client GetClient()
        {
            // Testing Client.IsNew loads the client first. If both are empty, the empty supplier
            // is returned.
            return Client.IsNew ? Supplier : Client;
        }

        /// <summary>
        /// The invoice holding this order (Invoices row with the order's invoice number), or an
        /// empty one.
        /// </summary>
        public Invoices GetInvoice()
        {
            Invoices invoice = new Invoices();
            // 0 covers both an empty and a non-numeric stored number, so no lookup is made for
            // either.
            if (InvoiceNumber != 0)
            {
                // Matches the stored text as it is, not the parsed number. The lowest non-deleted
                // ID wins, and no match returns the empty Invoices.
                int id = Convert.ToInt32(Scalar("SELECT isnull(min(ID), 0) FROM Invoices WHERE RecordDeleted = 0 AND InvoiceNumber = @p0", this["InvoiceNumber"].ValueAsString()));
                if (id > 0) invoice.Read(id);
            }
            return invoice;
        }
        #endregion

        #region State checks

        public bool IsValidToClose
        {
            // Whether the order may close is decided by its lines.
            get { return Lines.ValidToClose(); }
        }

        /// <summary>
        /// Only a saved order that is not already deleted can be deleted.
        /// </summary>
        public bool IsValidToDelete
        {
            get { return !IsNew && !IsDeleted; }
        }

        /// <summary>
        /// A closed order can be reopened while it is not deleted, exported or invoiced.
        /// </summary>
        public bool IsValidToUnCloseUSA
        {
            // For example, a Closed order with ExportedID 0 and InvoiceNumber 0 can be reopened;
            // once it is exported or has an invoice number, it cannot.
            get { return Status == OrderStatuses.Closed && !IsDeleted && ExportedID == 0 && InvoiceNumber == 0; }
        }

        public bool HasMedia
        {
            // Deleted lines do not count. Checking each line's Media may load that media.
            get { return Lines.Cast<OrderLine>().Any(l => !l.IsDeleted && l.Media.Count > 0); }
        }

        /// <summary>
        /// Same rule as DOT: a new record may be written only on the database server its department
        /// is assigned to, unless the department names none or this is the publication.
        /// </summary>
        public bool ValidForReplicationOnDepartment()
        {
            // Any of these three conditions allows the write without asking the server for its
            // name.
            if (Department.IsNew || string.IsNullOrEmpty(Department.SQLServerName) || Engine.IsReplicationPublication) return true;
            string serverName = Engine.ExtecuteSQLReturnResult("SELECT @@SERVERNAME");
            // Trims both names and lowercases them before comparing.
            return serverName.Trim().ToLower() == Department.SQLServerName.Trim().ToLower();
        }
        #endregion

        #region Transport

        /// <summary>
        /// The transport zone set for the order's project in its department
        /// (ProjectsTransportZones), else the project's own zone.
        /// </summary>
        public TransportZone GetTransportZone()
        {
            // Without a saved project there is nothing to look up, so the empty project's own zone
            // is returned.
            if (Project.IsNew) return Project.Zone;
            GenericCollection zones = ReadWhere("ProjectsTransportZones", "RecordDeleted = 0 AND ProjectID = @p0 AND DepartmentID = @p1", "ID", Project.ID, Department.ID);
            // When several rows match, the one with the lowest ID is used.
            if (zones.Count > 0) return (zones[0] as ProjectTransportZone).TransportZone;
            return Project.Zone;
        }

        public decimal GetTransportZonePrice()
        {
            return GetTransportZonePrice(Zone);
        }

        /// <summary>
        /// Price of the zone; with vehicle types in use, the zone's price for the vehicle type of
        /// the order's tare when one is set.
        /// </summary>
        public decimal GetTransportZonePrice(TransportZone zone)
        {
            // No zone, or an unsaved one, prices at 0.
            if (zone == null || zone.IsNew) return 0;
            // VehicleWeight is the linked tare, read from VehicleWeightID. Its vehicle type must
            // be saved for the type-specific price to be tried.
            if (BOLibrary.UseVehicleType && !VehicleWeight.VehicleType.IsNew)
            {
                GenericCollection prices = ReadWhere("TransportZonesVehicleTypes", "RecordDeleted = 0 AND TransportZoneID = @p0 AND VehicleTypeID = @p1", "ID",
                    zone.ID, VehicleWeight.VehicleType.ID);
                // The first matching row overrides the zone's own price. With no row, the zone's
                // UnitPrice is used.
                if (prices.Count > 0) return (prices[0] as TransportZoneVehicleType).UnitPrice;
            }
            return zone.UnitPrice;
        }

        /// <summary>
        /// Transport products of the order's project in its department (ProjectsTransportProducts),
        /// each carrying the project's unit price and fixed-price flag.
        /// </summary>
        public GenericCollection GetTransportFromProjects()
        {
            GenericCollection products = new GenericCollection("Products");
            if (Project.IsNew) return products;
            // Rows come in ID order, and the products are added in that order.
            foreach (ProjectTransportProduct projectProduct in ReadWhere("ProjectsTransportProducts", "RecordDeleted = 0 AND ProjectID = @p0 AND DepartmentID = @p1", "ID",
                Project.ID, Department.ID))
            {
                Product product = projectProduct.Product;
                // Rows whose product is not saved are skipped.
                if (product.IsNew) continue;
                // Overwrites the price and fixed-price flag only on the in-memory product; nothing
                // is written back.
                product.UnitPrice = projectProduct.UnitPrice;
                product.FixedPrice = projectProduct.FixedPrice;
                products.Add(product);
            }
            return products;
        }

        /// <summary>
        /// Products added by schedule (AutoAddBySchedule) valid on the date, when the client or the
        /// project takes scheduled products; otherwise an empty collection.
        /// </summary>
        public GenericCollection GetAutoAddScheduledProducts(DateTime date)
        {
            GenericCollection products = new GenericCollection("Products");
            // Either flag is enough, and testing them loads the client and project.
            if (!Client.AutoAddScheduledProducts && !Project.AutoAddScheduledProducts) return products;
            products.Criteria = "RecordDeleted = 0 AND AutoAddBySchedule = 1";
            // Reads every product flagged for automatic adding, then drops the ones not valid on
            // the date.
            products.ReadCollection();
            // Iterates over a ToList snapshot so items can be removed from the collection
            // meanwhile. Items are keyed as "k" plus the ID.
            foreach (Product product in products.ToList<Product>())
                if (!product.IsValidOnDate(date))
                    products.Remove("k" + product.ID.ToString());
            return products;
        }
        #endregion

        #region Reading

        public override bool Read(int iID)
        {
            // Drops the cached lines so they are read again for the new ID. The other cached links
            // are kept as they are.
            m_Lines = null;
            return base.Read(iID);
        }

        /// <summary>
        /// Net weight delivered on closed, not deleted orders of this order's project (of its
        /// client when there is no project) from the given time on, with the net formula of
        /// OrderLine.Net.
        /// </summary>
        public decimal Accumulated(DateTime from)
        {
            // Sums by project when there is one, otherwise by client. The column name is one of
            // these two constants and is placed directly in the SQL.
            string owner = Project.IsNew ? "ClientID" : "ProjectID";
            // Example line: S1 12000, S2 4000, adjustment 200, rejected 5 percent gives 8000 − 200
            // − 400 = 7400. A null adjustment or rejected share counts as 0, and no rows give 0.
            return Convert.ToDecimal(Scalar("SELECT isnull(sum(ABS(S1_Weight - S2_Weight) - isnull(AdjustmentWeight, 0) - isnull(Abs(S1_Weight - S2_Weight) * RejectedPercent / 100, 0)), 0) " +
                "FROM OrderLines WHERE RecordDeleted = 0 AND OrderID IN (SELECT ID FROM Orders WHERE RecordDeleted = 0 AND Status = @p0 AND " + owner + " = @p1 AND S2_DateTime >= @p2)",
                (int)OrderStatuses.Closed, Project.IsNew ? Client.ID : Project.ID, from));
        }

        public decimal Accumulated()
        {
            // 1 January 1900 serves as the start date, so all closed orders are summed.
            return Accumulated(new DateTime(1900, 1, 1));
        }

        /// <summary>
        /// The latest other order of the vehicle in the department, or a new Order when none.
        /// </summary>
        public Order ReadLastHavingVehicle(Vehicle vehicle, Department department)
        {
            // For example, for order 57 with vehicle 9, this returns the highest-ID non-deleted
            // order of vehicle 9 in the department other than 57.
            return ReadLast("VehicleID", vehicle.ID, department);
        }

        public Order ReadLastHavingProject(Project project, Department department)
        {
            return ReadLast("ProjectID", project.ID, department);
        }

        private Order ReadLast(string column, int id, Department department)
        {
            Order last = new Order();
            // A new order has ID 0, so ID <> 0 excludes none. When nothing matches, max is null,
            // isnull turns it into 0, and the empty Order is returned.
            int lastID = Convert.ToInt32(Scalar("SELECT isnull(max(ID), 0) FROM Orders WHERE RecordDeleted = 0 AND ID <> @p0 AND " + column + " = @p1 AND DepartmentID = @p2",
                this.ID, id, department.ID));
            if (lastID > 0) last.Read(lastID);
            return last;
        }
        #endregion

        #region Queries

        // The queries Order and OrderLine add take their values as parameters @p0, @p1, ...
        private static SqlCommand Command(string sql, object[] values)
        {
            // Runs on Engine's shared connection and joins the open transaction, if any, so these
            // reads see the rows written within it.
            SqlCommand cmd = new SqlCommand(sql, Engine.DBConnection);
            if (Engine.Transaction != null) cmd.Transaction = Engine.Transaction;
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i.ToString(), values[i] ?? DBNull.Value);
            return cmd;
        }

        internal static object Scalar(string sql, params object[] values)
        {
            try
            {
                using (SqlCommand cmd = Command(sql, values))
                    return cmd.ExecuteScalar();
            }
            finally
            {
                // The connection is closed even when the query throws.
                Engine.CloseConnection();
            }
        }

        /// <summary>
        /// Rows of a table matching the criteria, as the business objects GenericCollection builds
        /// for that table.
        /// </summary>
        internal static GenericCollection ReadWhere(string table, string criteria, string orderBy, params object[] values)
        {
            GenericCollection collection = new GenericCollection(table);
            DataTable rows = new DataTable();
            try
            {
                // The table, criteria and order-by text are placed into the SQL as given; only the
                // values travel as parameters.
                using (SqlCommand cmd = Command("SELECT * FROM " + table + " WHERE " + criteria + " ORDER BY " + orderBy, values))
                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                    adapter.Fill(rows);
            }
            finally
            {
                Engine.CloseConnection();
            }
            // Sets TableValue to the rows read, and builds one object per row through the
            // collection's own factory.
            collection.TableValue = rows;
            foreach (DataRow row in rows.Rows)
            {
                PersistentObject item = (PersistentObject)collection.NewObject();
                item.LoadFromDataRow(row);
                collection.Add(item);
            }
            return collection;
        }
        #endregion

        #region Copies

        // Columns a copy does not take over: its own identity, times, running number, exports and
        // invoice.
        private static readonly string[] m_NotCopied = { "id", "recordversion", "recordcreated", "recordedited", "recorddeleted",
            "deprunningno", "exportedid", "lawexportedid", "tempexportedid", "invoiceno", "invoicenumber" };

        private static void CopyColumns(PersistentObject from, PersistentObject to, params string[] skip)
        {
            foreach (Column column in from.Columns)
            {
                string name = column.ColumnName.ToLower();
                // Names are compared in lower case, so the skip lists must be written in lower
                // case. Timestamp and identity columns are never copied.
                if (column.ColumnType == SqlDbType.Timestamp || column.Identity || m_NotCopied.Contains(name) || skip.Contains(name))
                    continue;
                // Copies raw column values only. The copy's cached linked objects stay empty and
                // load later from the copied IDs.
                to[column.ColumnName].Value = column.Value;
            }
        }

        /// <summary>
        /// An unsaved copy of the order and its not deleted lines; it gets its own running number
        /// when written.
        /// </summary>
        public Order CreateCopyOrder()
        {
            Order copy = new Order();
            // The skipped columns stay unset, so the copy has no ID, no running number and no
            // invoice number.
            CopyColumns(this, copy);
            foreach (OrderLine line in Lines)
            {
                // Deleted lines are left out of the copy.
                if (line.IsDeleted) continue;
                OrderLine newLine = new OrderLine();
                // The line's order ID is not copied; the link to the copy is made through the
                // Order property instead.
                CopyColumns(line, newLine, "orderid");
                newLine.Order = copy;
                // The copy is new, so its Lines collection starts empty and holds only the added
                // lines.
                copy.Lines.AddLine(newLine);
            }
            return copy;
        }

        /// <summary>
        /// The credit ticket of a voided order: a closed copy flagged DFD that points back at the
        /// order (CreditFromID), with the reason, remarks, extra info and the user who voided it.
        /// </summary>
        public Order CreateDeletedOrder(string reason, string remarks, string info, User user)
        {
            Order credit = CreateCopyOrder();
            // Set through the indexer because the CreditFromID property is read-only.
            credit["CreditFromID"].Value = this.ID;
            credit.CreditReason = reason;
            credit.Notes = remarks;
            credit.CreditApproval = info;
            credit.User = user;
            credit.DFD = true;
            credit.Status = OrderStatuses.Closed;
            return credit;
        }

        /// <summary>
        /// Adds to this order's lines the media of the source order's lines with the same weighing
        /// number.
        /// </summary>
        public void CopyMediaFiles(Order from)
        {
            foreach (OrderLine source in from.Lines)
            {
                // Lines are matched by weighing number. A source line with no match on this order
                // is skipped.
                OrderLine target = Lines.GetLineByNumber(source.WheighingNo);
                if (target == null) continue;
                for (int i = 0; i < source.Media.Count; i++)
                {
                    OrderMedia media = new OrderMedia();
                    media.OrderLine = target;
                    media.MediaName = source.Media[i].MediaName;
                    media.MediaDate = source.Media[i].MediaDate;
                    media.ScaleName = source.Media[i].ScaleName;
                    // Each media row is written at once, outside the order's own Write.
                    media.Write();
                }
            }
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Writes the order and its loaded lines in one transaction. A new order takes the next
        /// running number of its department first; every line is pointed at the order.
        /// </summary>
        public override bool Write(bool writeAllFields)
        {
            try
            {
                Engine.BeginTransaction();
                // The running number is taken before the row is written, so a new order is saved
                // with it. An order without a saved department gets none.
                if (DepRunningNo == 0 && !Department.IsNew)
                    this["DepRunningNo"].Value = Department.SaveAndGetLastRunningNo();
                // The order's row is written before its lines, so each line is linked to the order
                // as it stands after its own write.
                bool written = base.Write(writeAllFields);
                // Lines that were never loaded are left alone, so saving an order does not read
                // its lines.
                if (m_Lines != null)
                {
                    foreach (OrderLine line in m_Lines)
                        if (line["OrderID"].ValueAsInt32() != this.ID)
                            line.Order = this;
                    m_Lines.WriteCollection();
                }
                Engine.CommitTransaction();
                return written;
            }
            catch
            {
                // Any failure, in the order or in a line, undoes the running number, the order row
                // and the lines together, then rethrows the exception.
                Engine.RollbackTransaction();
                throw;
            }
            finally
            {
                Engine.CloseConnection();
            }
        }

        public override string ToString()
        {
            // For example, a saved order with running number 15 and registration AB123 shows as
            // "[15] AB123"; an unsaved one shows as an empty string.
            return IsNew ? string.Empty : "[" + DepRunningNo.ToString() + "] " + VehicleRegNo;
        }
        #endregion
    }
}
