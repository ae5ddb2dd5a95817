/*
 * Maps one row of the Projects table onto typed properties that read and write columns through the
 * base class indexer. Related records (client, supplier, haulier, price list, post code, parent
 * project, product, type, transport zone) are loaded lazily once their ID column is positive.
 * Delivery figures are sums or counts over OrderLines of non-deleted orders. They switch to the
 * orders' SupplierProjectID column when the project has no client but a supplier, and to the
 * orders of child projects for a top-level project with subprojects. Those figures are cached per
 * instance with -1 meaning not yet computed, and AverageWeight, WeighingsLeftCount and the exceed
 * checks are derived from them. Write saves a loaded price list and the row in one transaction.
 */
namespace TelreTia.Common.BusinessObjects
{
    using System;
    using TelreTia.Common;
    using TelreTia.Common.DBEngine;

	/// <summary>
	/// Business Object Class for the <b>Projects</b> table of the Product:TelreTia.
	/// </summary>
    public class Project : PersistentObject
    {
		#region Variable and Property Declearations

		/// <summary>
		/// Passed to the base class, and also used by GetNextRefNo and as the table counted in
		/// HasSubprojects.
		/// </summary>
		private const string m_TableName			= "Projects";

		private const string m_Name_ColumnName		= "Name";
		private const string m_RefNo_ColumnName		= "RefNo";
		private const string m_Km1_ColumnName		= "Km1";
		private const string m_Km2_ColumnName		= "Km2";
		private const string m_KommuneNr_ColumnName	= "KommuneNr";
		private const string m_ClientId_ColumnName	= "ClientID";
		private const string m_PriceListId_ColumnName = "PriceListID";
		private const string m_OrderTxt_ColumnName	= "OrderTxt";
		private const string m_Remarks_ColumnName	= "Remarks";
		private const string m_UniqueFlag_ColumnName= "UniqueFlag";
		private const string m_Address1_ColumnName	= "Address1";
		private const string m_Address2_ColumnName	= "Address2";
		private const string m_PostCodeID_ColumnName= "PostCodeID";
		private const string m_PostOffice_ColumnName= "PostOffice";
		private const string m_Payment_ColumnName   = "Payment";
		private const string m_Tel1_ColumnName		= "Tel1";
		private const string m_Tel2_ColumnName		= "Tel2";
		private const string m_TelSMS_ColumnName	= "TelSMS";
		private const string m_Fax_ColumnName		= "Fax";
		private const string m_Email_ColumnName		= "Email";
		private const string m_Web_ColumnName		= "Web";
		private const string m_IncludeTransport_ColumnName	 = "IncludeTransport";
		private const string m_IncludeTransport2_ColumnName	 = "IncludeTransport2";
		private const string m_OrderedQuantity_ColumnName	 = "OrderedQuantity";
		/// <summary>
		/// On a project row this column holds the parent project's ID; HasSubprojects and the Ex
		/// queries find child projects through it.
		/// </summary>
		private const string m_ProjectId_ColumnName	   = "ProjectID";
		private const string m_ProductId_ColumnName	   = "ProductID";
		private const string m_HaulierId_ColumnName    = "ProjectHaulierID";
		/// <summary>
		/// The Supplier property stores its client ID here, and the supplier-mode Ex queries and
		/// HasSubprojects also use this column to find child projects.
		/// </summary>
		private const string m_SupplierId_ColumnName   = "ProjectSupplierID";
		private const string m_AllowExceedQuantity_ColumnName  = "AllowExceedQuantity";
		private const string m_ProjectTypeId_ColumnName  = "ProjectTypeID";
		private const string m_Code_ColumnName			= "Code";
		/// <summary>
		/// Zone and ZoneKm have no columns of their own: the zone ID is kept in Km2 and the zone
		/// price in Km1, so Km2/Zone and Km1/ZoneKm read and write the same values.
		/// </summary>
		private const string m_TransportZoneId_ColumnName = m_Km2_ColumnName;
        private const string m_ZoneKm_ColumnName = m_Km1_ColumnName;
		private const string m_TaxExempt_ColumnName       = "TaxExempt";
		private const string m_State_ColumnName			= "State";
		private const string m_AutoAddScheduledProducts_ColumnName	= "AutoAddScheduledProducts";
		private const string m_VATPercent_ColumnName				= "VATPercent";
		private const string m_Editable_ColumnName					= "Editable";
		private const string m_EmailInvoice_ColumnName				= "EmailInvoice";
		private const string m_ValidToDate_ColumnName                = "ValidToDate";

		// Private Variables
		private PostCode			m_PostCode				= null;
		/// <summary>
		/// Cached related objects; each getter creates an empty instance and reads it from the
		/// database while it is still new and the matching ID column is positive, and each setter
		/// replaces it.
		/// </summary>
		private PriceList			m_PriceList				= null;
		private Client				m_Client				= null;
		private Project				m_Project				= null;
		private Product				m_Product				= null;
		private Client				m_Haulier				= null;
		private Client				m_Supplier				= null;
		private ProjectType			m_ProjectType			= null;
		private TransportZone		m_TransportZone			= null;
		private Unit				m_DeliveredUnit			= null;
		/// <summary>
		/// -1 marks a figure not yet computed; the first read fills it and nothing in this class
		/// resets it, so later order changes are not seen by the same instance.
		/// </summary>
		private decimal				m_DeliveredQuantity		= decimal.MinusOne;
		private decimal				m_WeighingsCompletedCount = decimal.MinusOne;
		private decimal				m_WeighingsInProgressCount = decimal.MinusOne;
		/// <summary>
		/// Stays null until HasSubprojects is first read, then holds the cached answer.
		/// </summary>
		private bool?				m_HasSubprojects		= null;

		#endregion


        #region Constructors and Initializers

		public Project()
			: base(m_TableName)
		{
			m_DeliveredQuantity = decimal.MinusOne;
			m_WeighingsCompletedCount = decimal.MinusOne;
			m_WeighingsInProgressCount = decimal.MinusOne;
		}

        #endregion

        #region Properties

		public string Name
		{
			get { return this[m_Name_ColumnName].ValueAsString(); }
			set { this[m_Name_ColumnName].Value = value; }
		}

		public int RefNo
		{
			get
			{
				// An unsaved project is given the next reference number for its client on every
				// read. IsDirty is restored so that merely reading the number does not mark the
				// object as changed.
				if (IsNew) { bool wasDirty = IsDirty; this[m_RefNo_ColumnName].Value = DBAccess.GetNextRefNo(m_TableName, this.Client); IsDirty = wasDirty; }

				return this[m_RefNo_ColumnName].ValueAsInt32();
			}
			set { this[m_RefNo_ColumnName].Value = value; }
		}

		public string Km1
		{
			get { return this[m_Km1_ColumnName].ValueAsString(); }
			set { this[m_Km1_ColumnName].Value = value; }
		}
		
		public decimal Km2
		{
			get { return this[m_Km2_ColumnName].ValueAsDecimal(); }
			set { this[m_Km2_ColumnName].Value = value; }
		}
		
		public int KommuneNr
		{
			get { return this[m_KommuneNr_ColumnName].ValueAsInt32(); }
			set { this[m_KommuneNr_ColumnName].Value = value; }
		}
		
		/// <summary>
		/// Once the cached client is no longer new it is returned as is, so changing ClientID
		/// through the indexer alone does not reload it.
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
				// A non-null client is stored by its ID even when that client is still new, unlike
				// Supplier, Haulier and ProjectType, which treat a new object like null.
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

		public PriceList PriceList
		{
			get
			{
				if (m_PriceList == null) m_PriceList = new PriceList();
				if (m_PriceList.IsNew && this[m_PriceListId_ColumnName].ValueAsInt32() > 0)
				{
					m_PriceList.Read(this[m_PriceListId_ColumnName].ValueAsInt32());
				}
				return m_PriceList;
			}
			set
			{
				if (value == null)
				{
					m_PriceList = new PriceList();
					this[m_PriceListId_ColumnName].Value = DBNull.Value;
				}
				else
				{
					m_PriceList = value;
					this[m_PriceListId_ColumnName].Value = m_PriceList.ID;
				}
			}
		}

		public string OrderTxt
		{
			get { return this[m_OrderTxt_ColumnName].ValueAsString(); }
			set { this[m_OrderTxt_ColumnName].Value = value; }
		}
		
		public string Remarks
		{
			get { return this[m_Remarks_ColumnName].ValueAsString(); }
			set { this[m_Remarks_ColumnName].Value = value; }
		}

		public string Remarks2
		{
			get { return this[m_Remarks_ColumnName].ValueAsString(); }
			set { this[m_Remarks_ColumnName].Value = value; }
		}
		
		public bool UniqueFlag
		{
			get { return this[m_UniqueFlag_ColumnName].ValueAsBoolean(); }
			set { this[m_UniqueFlag_ColumnName].Value = value; }
		}
		
		public string Address1
		{
			get { return this[m_Address1_ColumnName].ValueAsString(); }
			set { this[m_Address1_ColumnName].Value = value; }
		}
		
		public string Address2
		{
			get { return this[m_Address2_ColumnName].ValueAsString(); }
			set { this[m_Address2_ColumnName].Value = value; }
		}

		public PostCode PostCode
		{
			get 
			{
				if (m_PostCode == null) m_PostCode = new PostCode();
				if (m_PostCode.IsNew && this[m_PostCodeID_ColumnName].ValueAsInt32() > 0)
				{
					m_PostCode.Read(this[m_PostCodeID_ColumnName].ValueAsInt32());
				}
				return m_PostCode;
			}
			set 
			{
				if (value == null)
				{
					m_PostCode = new PostCode();
					this[m_PostCodeID_ColumnName].Value = DBNull.Value;
				}
				else
				{
					m_PostCode = value;
					this[m_PostCodeID_ColumnName].Value = m_PostCode.ID;
				}
			}
		}

		public string PostOffice
		{
			get { return this[m_PostOffice_ColumnName].ValueAsString(); }
			set { this[m_PostOffice_ColumnName].Value = value; }
		}
		
		public string Tel1
		{
			get { return this[m_Tel1_ColumnName].ValueAsString(); }
			set { this[m_Tel1_ColumnName].Value = value; }
		}
		
		public string Tel2
		{
			get { return this[m_Tel2_ColumnName].ValueAsString(); }
			set { this[m_Tel2_ColumnName].Value = value; }
		}
		
		public string TelSMS
		{
			get { return this[m_TelSMS_ColumnName].ValueAsString(); }
			set { this[m_TelSMS_ColumnName].Value = value; }
		}
		
		public string Fax
		{
			get { return this[m_Fax_ColumnName].ValueAsString(); }
			set { this[m_Fax_ColumnName].Value = value; }
		}
		
		public string Email
		{
			get { return this[m_Email_ColumnName].ValueAsString(); }
			set { this[m_Email_ColumnName].Value = value; }
		}
		
		public string Web
		{
			get { return this[m_Web_ColumnName].ValueAsString(); }
			set { this[m_Web_ColumnName].Value = value; }
		}

		public string State
		{
			get { return this[m_State_ColumnName].ValueAsString(); }
			set { this[m_State_ColumnName].Value = value; }
		}

		/// <summary>
		/// FixedPrice is kept in the IncludeTransport column, while the IncludeTransport property
		/// below uses IncludeTransport2.
		/// </summary>
		public bool FixedPrice
		{
			get { return this[m_IncludeTransport_ColumnName].ValueAsBoolean(); }
			set { this[m_IncludeTransport_ColumnName].Value = value; }
		}

		public bool IncludeTransport
		{
			get { return this[m_IncludeTransport2_ColumnName].ValueAsBoolean(); }
			set { this[m_IncludeTransport2_ColumnName].Value = value; }
		}

		public decimal OrderedQuantity
		{
			get { return this[m_OrderedQuantity_ColumnName].ValueAsDecimal(); }
			set { this[m_OrderedQuantity_ColumnName].Value = value; }
		}

		/// <summary>
		/// IsValidOnDate treats DateTime.MinValue here as having no end date.
		/// </summary>
		public DateTime ValidToDate
		{
			get { return this[m_ValidToDate_ColumnName].ValueAsDate(); }
			set { this[m_ValidToDate_ColumnName].Value = value; }
		}

		/// <summary>
		/// The unit is the highest UnitID found on order lines of this project's orders, computed
		/// once per instance; when that unit has the weight category, BOLibrary.CurrentMU is
		/// returned in its place.
		/// </summary>
		public Unit DeliveredUnit
		{
			get
			{
				if (m_DeliveredUnit == null)
				{
					m_DeliveredUnit = new Unit();

					string unit = Engine.ExtecuteSQLReturnResult("SELECT Max(UnitID) FROM OrderLines WHERE OrderID IN (SELECT ID FROM Orders WHERE ProjectID = " + this.ID.ToString() + ")");
					// A project with no client but a supplier is treated as a supplier project
					// throughout this class: its orders point to it through SupplierProjectID
					// rather than ProjectID, so the second query replaces the first.
					if (this.Client.ID == 0 && this.Supplier.ID != 0)
						unit = Engine.ExtecuteSQLReturnResult("SELECT Max(UnitID) FROM OrderLines WHERE OrderID IN (SELECT ID FROM Orders WHERE SupplierProjectID = " + this.ID.ToString() + ")");
					
					// With no order lines the query gives an empty result and the unit stays a
					// blank new Unit.
					if (!string.IsNullOrEmpty(unit))
						m_DeliveredUnit.Read(Convert.ToInt32(unit));
				}
				if (m_DeliveredUnit.Category == (int)UnitCategory.Weight) return BOLibrary.CurrentMU;
				else return m_DeliveredUnit;
			}
		}

		public decimal DeliveredQuantity
		{
			get
			{
				// The child-project sum is used only when no parent is loaded and subprojects
				// exist: a top-level project with children sums its children's orders, while a
				// child project or a childless one sums its own. Whichever path runs first fills
				// the cache.
				if (!this.ParentProject.IsNew || !HasSubprojects)
				{
					if (m_DeliveredQuantity == decimal.MinusOne)
						m_DeliveredQuantity = GetDeliveredQuantity();

					return m_DeliveredQuantity;
				}
				else
				{
					if (m_DeliveredQuantity == decimal.MinusOne)
						m_DeliveredQuantity = GetDeliveredQuantityEx();

					return m_DeliveredQuantity;
				}
			}
		}
		/// <summary>
		/// Returns zero for an unsaved project. Only lines with CalcFormula 0 on non-deleted orders
		/// of Status 2 are summed. The weight branch also limits orders to the current department,
		/// and the volume branches do not.
		/// </summary>
		private decimal GetDeliveredQuantity()
		{
			if (this.ID == 0) return decimal.Zero;
			else if (this.DeliveredUnit.Category == (int)UnitCategory.Weight)
			{
				// Net weight per line is the scale difference less AdjustmentWeight less
				// RejectedPercent of that difference. For S1 12000, S2 4000, adjustment 100 and 5
				// percent this gives 8000 - 100 - 400 = 7500; a null RejectedPercent deducts
				// nothing.
				return DBAccess.GetSum(
					"OrderLines",
					"ABS(S1_Weight - S2_Weight) - AdjustmentWeight - isnull(Abs(S1_Weight - S2_Weight) * RejectedPercent / 100, 0)",
					"CalcFormula = 0 AND " +
					"OrderID IN (SELECT ID FROM Orders WHERE RecordDeleted = 0 AND Status = 2 AND " + ((this.Client.ID == 0 && this.Supplier.ID != 0) ? "SupplierProjectID" : "ProjectID") + " = " + this.ID.ToString() +
					" AND DepartmentID = " + BOLibrary.CurrentDepartment.ID.ToString() + ")"
				);
			}
			else
			{
				// Non-weight units sum m3stk per line, counting null as 0.
				if (this.Client.ID == 0 && this.Supplier.ID != 0)
				{
					return DBAccess.GetSum(
					"OrderLines",
					"isnull(m3stk, 0)",
					"CalcFormula = 0 AND " +
					"OrderID IN (SELECT ID FROM Orders WHERE RecordDeleted = 0 AND Status = 2 AND SupplierProjectID = " + this.ID.ToString() + ")"
					);
				}
				else
				return DBAccess.GetSum(
					"OrderLines",
					"isnull(m3stk, 0)",
					"CalcFormula = 0 AND " +
					"OrderID IN (SELECT ID FROM Orders WHERE RecordDeleted = 0 AND Status = 2 AND ProjectID = " + this.ID.ToString() + ")"
					);
			}
		}
		/// <summary>
		/// Same sums as GetDeliveredQuantity, but over orders of child projects: those whose
		/// ProjectID, or in supplier mode ProjectSupplierID, equals this ID. Orders placed directly
		/// on this project are not included, and no department filter applies.
		/// </summary>
		private decimal GetDeliveredQuantityEx()
		{
			if (this.ID == 0) return decimal.Zero;
			else if (this.DeliveredUnit.Category == (int)UnitCategory.Weight)
			{
				if (this.Client.ID == 0 && this.Supplier.ID != 0)
				{
					return DBAccess.GetSum(
						"OrderLines",
					"ABS(S1_Weight - S2_Weight) - AdjustmentWeight - isnull(Abs(S1_Weight - S2_Weight) * RejectedPercent / 100, 0)",
						"CalcFormula = 0 AND " +
						"OrderID IN (SELECT ID FROM Orders WHERE RecordDeleted = 0 AND Status = 2 AND SupplierProjectID IN (SELECT ID FROM Projects WHERE ProjectSupplierID = " + this.ID.ToString() + "))"
					);

				}
				else
				return DBAccess.GetSum(
					"OrderLines",
					"ABS(S1_Weight - S2_Weight) - AdjustmentWeight - isnull(Abs(S1_Weight - S2_Weight) * RejectedPercent / 100, 0)",
					"CalcFormula = 0 AND " +
					"OrderID IN (SELECT ID FROM Orders WHERE RecordDeleted = 0 AND Status = 2 AND ProjectID IN (SELECT ID FROM Projects WHERE ProjectID = " + this.ID.ToString() + "))"
				);
			}
			else
			{
				if (this.Client.ID == 0 && this.Supplier.ID != 0)
				{
					return DBAccess.GetSum(
					"OrderLines",
					"isnull(m3stk, 0)",
					"CalcFormula = 0 AND " +
					"OrderID IN (SELECT ID FROM Orders WHERE RecordDeleted = 0 AND Status = 2 AND SupplierProjectID IN (SELECT ID FROM Projects WHERE ProjectSupplierID = " + this.ID.ToString() + "))"
					);
				}
				else
				return DBAccess.GetSum(
					"OrderLines",
					"isnull(m3stk, 0)",
					"CalcFormula = 0 AND " +
					"OrderID IN (SELECT ID FROM Orders WHERE RecordDeleted = 0 AND Status = 2 AND ProjectID IN (SELECT ID FROM Projects WHERE ProjectID = " + this.ID.ToString() + "))"
					);
			}
		}


		/// <summary>
		/// Chooses between the own and child-project count by the same rule as DeliveredQuantity
		/// and caches the first result.
		/// </summary>
		public decimal WeighingsCompletedCount
		{
			get
			{
				if (!this.ParentProject.IsNew || !HasSubprojects)
				{
					if (m_WeighingsCompletedCount == decimal.MinusOne)
						m_WeighingsCompletedCount = GetWeighingsCompletedCount(ID);

					return m_WeighingsCompletedCount;
				}
				else
				{
					if (m_WeighingsCompletedCount == decimal.MinusOne)
						m_WeighingsCompletedCount = GetWeighingsCompletedCountEx(ID);

					return m_WeighingsCompletedCount;
				}

			}
		}

		/// <summary>
		/// Counts order lines, not orders, with CalcFormula 0 on non-deleted Status 2 orders, so
		/// one order with three such lines adds 3. Supplier mode is decided by this instance's
		/// Client and Supplier, whatever projectID is passed.
		/// </summary>
		public decimal GetWeighingsCompletedCount(int projectID)
		{
			if (projectID == 0) return decimal.Zero;
			if (this.Client.ID == 0 && this.Supplier.ID != 0)
			{
				return
				DBAccess.GetCount(
					"OrderLines",
					"CalcFormula = 0 AND " +
					"OrderID IN (SELECT ID FROM Orders WHERE RecordDeleted = 0 AND Status = 2 AND SupplierProjectID = " + projectID.ToString() + ")"
				);
			}
			else
			return
				DBAccess.GetCount(
					"OrderLines",
					"CalcFormula = 0 AND " +
					"OrderID IN (SELECT ID FROM Orders WHERE RecordDeleted = 0 AND Status = 2 AND ProjectID = " + projectID.ToString() + ")"
				);

		}

		/// <summary>
		/// Counts the same lines over the orders of child projects found through ProjectID, or
		/// ProjectSupplierID in supplier mode.
		/// </summary>
		public decimal GetWeighingsCompletedCountEx(int projectID)
		{
			if (projectID == 0) return decimal.Zero;
			if (this.Client.ID == 0 && this.Supplier.ID != 0)
			{
				return
					DBAccess.GetCount(
						"OrderLines",
						"CalcFormula = 0 AND " +
						"OrderID IN (SELECT ID FROM Orders WHERE RecordDeleted = 0 AND Status = 2 AND SupplierProjectID IN (SELECT ID FROM Projects WHERE ProjectSupplierID = " + projectID.ToString() + "))"
					);
			}
			else
			return
				DBAccess.GetCount(
					"OrderLines",
					"CalcFormula = 0 AND " +
					"OrderID IN (SELECT ID FROM Orders WHERE RecordDeleted = 0 AND Status = 2 AND ProjectID IN (SELECT ID FROM Projects WHERE ProjectID = " + projectID.ToString() + "))"
				);

		}

		/// <summary>
		/// Same own-versus-children choice and caching as WeighingsCompletedCount.
		/// </summary>
		public decimal WeighingsInProgressCount
		{
			get
			{
				if (!ParentProject.IsNew || !HasSubprojects)
				{
					if (m_WeighingsInProgressCount == decimal.MinusOne)
						m_WeighingsInProgressCount = GetWeighingsInProgressCount(ID);

					return m_WeighingsInProgressCount;
				}
				else
				{
					if (m_WeighingsInProgressCount == decimal.MinusOne)
						m_WeighingsInProgressCount = GetWeighingsInProgressCountEx(ID);

					return m_WeighingsInProgressCount;
				}
			}		
		}

		/// <summary>
		/// Counts lines of non-deleted orders whose Status is anything but 2, with no CalcFormula
		/// filter, so lines left out of the completed count can still be counted here.
		/// </summary>
		public decimal GetWeighingsInProgressCount(int projectID)
		{
			if (projectID == 0) return decimal.Zero;
			if (this.Client.ID == 0 && this.Supplier.ID != 0)
			{
				return
					DBAccess.GetCount(
					"OrderLines",
					"OrderID IN (SELECT ID FROM Orders WHERE RecordDeleted = 0 AND Status <> 2 AND SupplierProjectID  = " + projectID.ToString() + ")"
				);
			}
			else
			return
				DBAccess.GetCount(
					"OrderLines",
					"OrderID IN (SELECT ID FROM Orders WHERE RecordDeleted = 0 AND Status <> 2 AND ProjectID  = " + projectID.ToString() + ")"
				);
		}

		/// <summary>
		/// Child-project variant of GetWeighingsInProgressCount, selecting children as
		/// GetWeighingsCompletedCountEx does.
		/// </summary>
		public decimal GetWeighingsInProgressCountEx(int projectID)
		{
			if (projectID == 0) return decimal.Zero;
			if (this.Client.ID == 0 && this.Supplier.ID != 0)
			{
				return
					DBAccess.GetCount(
						"OrderLines",
						"OrderID IN (SELECT ID FROM Orders WHERE RecordDeleted = 0 AND Status <> 2 AND SupplierProjectID IN (SELECT ID FROM Projects WHERE ProjectSupplierID = " + projectID.ToString() + "))"
					);
			}
			else
			return
				DBAccess.GetCount(
					"OrderLines",
					"OrderID IN (SELECT ID FROM Orders WHERE RecordDeleted = 0 AND Status <> 2 AND ProjectID IN (SELECT ID FROM Projects WHERE ProjectID = " + projectID.ToString() + "))"
				);
		}

		/// <summary>
		/// For example, 120 delivered over 4 completed lines gives 30; with no completed lines it
		/// returns 0 instead of dividing by zero.
		/// </summary>
		public decimal AverageWeight
		{
			get
			{
				decimal weighingsCompletedCount = this.WeighingsCompletedCount;
				return (weighingsCompletedCount == decimal.Zero) ? decimal.Zero : (this.DeliveredQuantity / weighingsCompletedCount);
			}
		}

		/// <summary>
		/// Remaining quantity divided by the average, not rounded. Ordered 200, delivered 120 and
		/// average 30 give 80 / 30 ≈ 2.67. Over-delivery or a zero average gives 0.
		/// </summary>
		public decimal WeighingsLeftCount
		{
			get
			{
				decimal orderedQuantity = this.OrderedQuantity;
				decimal deliveredQuantity = this.DeliveredQuantity;
				decimal averageWeight = this.AverageWeight;

				return (averageWeight == decimal.Zero) ?
							decimal.Zero :
							((orderedQuantity - deliveredQuantity < decimal.Zero) ?
								decimal.Zero :
								(orderedQuantity - deliveredQuantity) / averageWeight
						);
			}
		}
		
		/// <summary>
		/// With no parent this is a blank new Project; the delivery and weighing figures treat that
		/// as a top-level project.
		/// </summary>
		public Project ParentProject
		{
			get
			{
				if (m_Project == null) m_Project = new Project();
				if (m_Project.IsNew && this[m_ProjectId_ColumnName].ValueAsInt32() > 0)
				{
					m_Project.Read(this[m_ProjectId_ColumnName].ValueAsInt32());
				}
				return m_Project;
			}
			set
			{
				if (value == null)
				{
					m_Project = new Project();
					this[m_ProjectId_ColumnName].Value = DBNull.Value;
				}
				else
				{
					m_Project = value;
					this[m_ProjectId_ColumnName].Value = m_Project.ID;
				}
			}
		}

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
                // A null or new client clears ProjectSupplierID, which also takes the project out
                // of supplier mode.
                if (value == null || value.IsNew)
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
                // A null or new haulier clears ProjectHaulierID and caches a blank client.
                if (value == null || value.IsNew)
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
		
		
		
		public ProjectType ProjectType
		{
			get
			{
				if (m_ProjectType == null) m_ProjectType = new ProjectType();
				if (m_ProjectType.IsNew && this[m_ProjectTypeId_ColumnName].ValueAsInt32() > 0)
				{
					m_ProjectType.Read(this[m_ProjectTypeId_ColumnName].ValueAsInt32());
				}
				return m_ProjectType;
			}
			set
			{
				// A null or new type clears ProjectTypeID.
				if (value == null || value.IsNew)
				{
					m_ProjectType = new ProjectType();
					this[m_ProjectTypeId_ColumnName].Value = DBNull.Value;
				}
				else
				{
					m_ProjectType = value;
					this[m_ProjectTypeId_ColumnName].Value = m_ProjectType.ID;
				}
			}
		}


		public bool AllowExceedQuantity
		{
			get { return this[m_AllowExceedQuantity_ColumnName].ValueAsBoolean(); }
			set { this[m_AllowExceedQuantity_ColumnName].Value = value; }
		}

		/// <summary>
		/// Unsaved projects have none. Otherwise it counts non-deleted rows whose ProjectID equals
		/// this ID; for a supplier project a second count through ProjectSupplierID replaces the
		/// first. The answer is cached after the first read.
		/// </summary>
		public bool HasSubprojects
		{
			get
			{
				if (m_HasSubprojects == null)
				{
					if (ID == 0) m_HasSubprojects = false;
					else
					{
						m_HasSubprojects = DBAccess.GetCount(m_TableName, "RecordDeleted = 0 AND ProjectID = " + ID.ToString()) > 0;

						if (this.Client.ID == 0 && this.Supplier.ID != 0)
							m_HasSubprojects = DBAccess.GetCount(m_TableName, "RecordDeleted = 0 AND ProjectSupplierID = " + ID.ToString()) > 0;
					}
				}

				return m_HasSubprojects.Value;
			}
		}
		
		public string Code
		{
			get { return this[m_Code_ColumnName].ValueAsString(); }
			set { this[m_Code_ColumnName].Value = value; }
		}
		
		public TransportZone Zone
		{
			get
			{
				if (m_TransportZone == null) m_TransportZone = new TransportZone();
				// The zone ID is read from the Km2 column, which Km2 exposes as a decimal.
				if (m_TransportZone.IsNew && this[m_TransportZoneId_ColumnName].ValueAsInt32() > 0)
				{
					m_TransportZone.Read(this[m_TransportZoneId_ColumnName].ValueAsInt32());
				}

				return m_TransportZone;
			}
			set
			{
				if (value == null)
				{
					m_TransportZone = new TransportZone();
					this[m_TransportZoneId_ColumnName].Value = DBNull.Value;
					// Clearing the zone also blanks Km1, so ZoneKm and the zone stay in step.
					ZoneKm = string.Empty;
				}
				else
				{
					m_TransportZone = value;
					this[m_TransportZoneId_ColumnName].Value = m_TransportZone.ID;
					// The price is written as invariant text, so 12.5 is stored as "12.5" even
					// under a culture that writes "12,5".
					ZoneKm = m_TransportZone.UnitPrice.ToString(System.Globalization.CultureInfo.InvariantCulture);
				}
			}
		}

		public string ZoneKm
		{
			get { return this[m_ZoneKm_ColumnName].ValueAsString(); }
			set { this[m_ZoneKm_ColumnName].Value = value; }
		}

		/// <summary>
		/// True when at most one weighing remains but not zero. For example, 0.5 left gives true,
		/// 2.67 gives false, and 0 gives false, which includes a project with no completed
		/// weighings. Unsaved projects, a zero ordered quantity or AllowExceedQuantity give false.
		/// </summary>
		public bool OrderedQuantityMayExceed
		{
			get 
			{
				if (IsNew || OrderedQuantity == default(decimal) || AllowExceedQuantity) return false;
				return WeighingsLeftCount <= decimal.One && WeighingsLeftCount != default(decimal);
			}
		}

		/// <summary>
		/// For example, 200 ordered and 200 delivered gives true; the same exclusions as
		/// OrderedQuantityMayExceed apply.
		/// </summary>
		public bool OrderedQuantityExceeded
		{
			get
			{
				if (IsNew || OrderedQuantity == default(decimal) || AllowExceedQuantity) return false;
				return DeliveredQuantity >= OrderedQuantity;
			}
		}


		public bool TaxExempt
		{
			get { return this[m_TaxExempt_ColumnName].ValueAsBoolean(); }
			set { this[m_TaxExempt_ColumnName].Value = value; }
		}

		public bool AutoAddScheduledProducts
		{
			get { return this[m_AutoAddScheduledProducts_ColumnName].ValueAsBoolean(); }
			set { this[m_AutoAddScheduledProducts_ColumnName].Value = value; }
		}



		public bool Editable
		{
			get { return this[m_Editable_ColumnName].ValueAsBoolean(); }
			set { this[m_Editable_ColumnName].Value = value; }
		}

		public decimal VATPercent
		{
			get { return this[m_VATPercent_ColumnName].ValueAsDecimal(); }
			set { this[m_VATPercent_ColumnName].Value = value; }
		}

		public bool EmailInvoice
		{
			get { return this[m_EmailInvoice_ColumnName].ValueAsBoolean(); }
			set { this[m_EmailInvoice_ColumnName].Value = value; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// The date check runs first, and &amp;&amp; skips the restriction query once the date has
		/// passed. The project is valid when no non-deleted restriction row links it to the
		/// department.
		/// </summary>
		public bool IsValidOnDepartment(Department department)
		{
			return (this.IsValidOnDate())
				&& (!Engine.Exists("DepartmentProjectRestrictions", "RecordDeleted = 0 AND ProjectId = " + this.ID.ToString() + " AND DepartmentId = " + department.ID.ToString()));
		}

		/// <summary>
		/// One day is added so that an end date stored at midnight stays valid through that whole
		/// day. For example, a date at 00:00 on one day passes until 00:00 the next.
		/// DateTime.MinValue means no end date.
		/// </summary>
		public bool IsValidOnDate()
		{
		   return DateTime.Now <= ValidToDate.AddDays(1D) | ValidToDate == DateTime.MinValue;
		}

		/// <summary>
		/// A card with no project filter for this project's client accepts any of that client's
		/// projects. Once such filters exist, only projects listed for that card and client pass.
		/// </summary>
		public bool IsValidOnCard(Card card)
		{
			return !TelreTia.Common.DBEngine.Engine.Exists("CardFilters", "CardID = " + card.ID.ToString() + " AND ClientID = " + this.Client.ID.ToString() + " AND NOT ProjectID IS NULL")
				|| TelreTia.Common.DBEngine.Engine.Exists("CardFilters", "CardID = " + card.ID.ToString() + " AND ClientID = " + this.Client.ID.ToString() + " AND ProjectID = "  + this.ID.ToString());
		}

		/// <summary>
		/// Every non-deleted department except those with a non-deleted restriction for this
		/// project.
		/// </summary>
		public GenericCollection ValidDepartments()
		{
			GenericCollection departments = new GenericCollection("Departments");
			departments.Criteria = "RecordDeleted = 0 AND ID NOT IN (SELECT DepartmentID FROM DepartmentProjectRestrictions WHERE  ProjectId = " + this.ID.ToString() + " AND RecordDeleted = 0)";
			departments.ReadCollection();
			return departments;
		}

		/// <summary>
		/// As above, further limited to departments whose ClientID is a client of the given
		/// company.
		/// </summary>
		public GenericCollection ValidDepartments(Company company)
		{
			GenericCollection departments = new GenericCollection("Departments");
			departments.Criteria = "RecordDeleted = 0 AND ID NOT IN (SELECT DepartmentID FROM DepartmentProjectRestrictions WHERE  ProjectId = " + this.ID.ToString() + " AND RecordDeleted = 0) AND ClientID IN (SELECT ID FROM Clients WHERE CompanyID = " + company.ID.ToString() + ")";
			departments.ReadCollection();
			return departments;
		}

		/// <summary>
		/// The price list is written first, only when it has already been loaded and is not new,
		/// and then the row is written. When the row is marked deleted, cards pointing at it get
		/// ProjectID cleared in the same transaction. A false result is returned but still
		/// committed; only an exception rolls back, and it is rethrown.
		/// </summary>
		public override bool Write()
		{
			bool retVal = true;
			try
			{
				Engine.BeginTransaction();

				if (m_PriceList != null && !m_PriceList.IsNew) retVal &= this.PriceList.Write();

				retVal &= base.Write();

				if (ID > 0 && IsDeleted) Engine.ExtecuteSQLReturnResult(string.Format("UPDATE Cards SET ProjectID = null WHERE ProjectID = {0}", ID));

				Engine.CommitTransaction();
			}
			catch(Exception e)
			{
				Engine.RollbackTransaction();
				throw e;
			}
			return retVal;
		}
		#endregion

        #region ToString

        /// <summary>
        /// Gives text like "42 - Main road". An unsaved project gives an empty string, and the
        /// check comes first so the RefNo getter never runs for it and fetches no new number.
        /// </summary>
        public override string ToString()
        {
            return this.IsNew ? string.Empty : this.RefNo + " - " + this.Name;
        }
        #endregion
    }
}
