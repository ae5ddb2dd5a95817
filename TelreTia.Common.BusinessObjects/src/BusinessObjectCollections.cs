/*
 * Maps database rows to business objects and reads them in bulk. VehicleWeight is one persistent
 * record whose values live in the base object's indexed column cells, and it loads its related
 * Vehicle, User and VehicleType from their ID columns on first access. GenericCollection builds a
 * SELECT from its table name, criteria, order and top count, and fills TableValue through either a
 * direct SqlDataAdapter or the web service. It then turns each row into the typed object that
 * NewObject picks for the table name, keyed in Elements as "k" plus the ID. DBAccess is a static
 * front over Engine that forwards transaction and aggregate calls, and builds criteria strings for
 * GetData and for AppSetting lookups, which run either as a query or against a collection cached
 * in BOLibrary.AppSettings.
 */
#region BO2008 Studio generated code
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects
{
/// <summary>
/// A row of the VehicleWeights table. Every property reads or writes a named column through the
/// base indexer, so the constants below must match the database column names exactly.
/// </summary>
public class VehicleWeight : PersistentObject
{
	#region Column names definition

	/// <summary>
	/// Passed to the base constructor, and also the name NewObject maps to this type.
	/// </summary>
	private	const string m_TableName = "VehicleWeights";
	private		const string m_VehicleId_ColumnName = "VehicleID";
	private	const string m_Remarks_ColumnName = "Remarks";
	/// <summary>
	/// The property is called TaraWeight but maps to the TareWeight column; the constant holds the
	/// database spelling.
	/// </summary>
	private	const string m_TaraWeight_ColumnName = "TareWeight";
	private	const string m_MaxWeight_ColumnName = "MaxWeight";
	private	const string m_Flag1_ColumnName = "Flag1";
	private	const string m_Transport_ColumnName = "Transport";
	private	const string m_UseCount_ColumnName = "UseCount";
	private	const string m_TareDate_ColumnName = "TareDate";
	private	const string m_Volume_ColumnName = "Volume";
	private		const string m_UserID_ColumnName = "UserID";
	private		const string m_VehicleTypeID_ColumnName = "VehicleTypeID";

	#endregion

	public VehicleWeight() : base(m_TableName) {}

	#region Properties definition
	/// <summary>
	/// Backing object for Vehicle. It stays null until the property is read or assigned, and Write
	/// relies on that to skip saving an untouched vehicle.
	/// </summary>
	private Vehicle m_Vehicle;
	public Vehicle Vehicle
	{
		get
		{
			// Creates an empty Vehicle the first time. It is read from the database only while the
			// cached object reports IsNew and VehicleID holds a positive ID, so a zero or null
			// VehicleID leaves an empty, unsaved Vehicle.
			if(m_Vehicle == null) m_Vehicle = new BusinessObjects.Vehicle();
			if(m_Vehicle.IsNew && this[m_VehicleId_ColumnName].ValueAsInt32() > 0)
			{
				m_Vehicle.Read(this[m_VehicleId_ColumnName].ValueAsInt32());
			}
			return m_Vehicle;
		}
		set
		{
			// Null swaps in an empty Vehicle and sets VehicleID to DBNull, so the getter won't
			// reload the old one. Otherwise VehicleID takes the object's ID, which is 0 for an
			// unsaved vehicle and then never triggers a read.
			if(value == null)
			{
				m_Vehicle = new BusinessObjects.Vehicle();
				this[m_VehicleId_ColumnName].Value = DBNull.Value;
			}
			else
			{
				m_Vehicle = value;
				this[m_VehicleId_ColumnName].Value = m_Vehicle.ID;
			}
		}
	}

	public		string Remarks
	{
		get
		{
			return this[m_Remarks_ColumnName].ValueAsString();
		}
		set
		{
			this[m_Remarks_ColumnName].Value = value;
		}
	}

	public		decimal TaraWeight
	{
		get
		{
			return this[m_TaraWeight_ColumnName].ValueAsDecimal();
		}
		set
		{
			this[m_TaraWeight_ColumnName].Value = value;
		}
	}

	public		decimal MaxWeight
	{
		get
		{
			return this[m_MaxWeight_ColumnName].ValueAsDecimal();
		}
		set
		{
			this[m_MaxWeight_ColumnName].Value = value;
		}
	}

	public		bool Flag1
	{
		get
		{
			return this[m_Flag1_ColumnName].ValueAsBoolean();
		}
		set
		{
			this[m_Flag1_ColumnName].Value = value;
		}
	}

	public		int UseCount
	{
		get
		{
			return this[m_UseCount_ColumnName].ValueAsInt32();
		}
		set
		{
			this[m_UseCount_ColumnName].Value = value;
		}
	}

	public		DateTime TaraDate
	{
		get
		{
			return this[m_TareDate_ColumnName].ValueAsDate();
		}
		set
		{
			this[m_TareDate_ColumnName].Value = value;
		}
	}

	public		decimal Volume
	{
		get
		{
			return this[m_Volume_ColumnName].ValueAsDecimal();
		}
		set
		{
			this[m_Volume_ColumnName].Value = value;
		}
	}
	/// <summary>
	/// Backing object for User, loaded lazily from UserID the same way as Vehicle. Write does not
	/// save it.
	/// </summary>
	private User m_User;
	public User User
	{
		get
		{
			if(m_User == null) m_User = new BusinessObjects.User();
			if(m_User.IsNew && this[m_UserID_ColumnName].ValueAsInt32() > 0)
			{
				m_User.Read(this[m_UserID_ColumnName].ValueAsInt32());
			}
			return m_User;
		}
		set
		{
			if(value == null)
			{
				m_User = new BusinessObjects.User();
				this[m_UserID_ColumnName].Value = DBNull.Value;
			}
			else
			{
				m_User = value;
				this[m_UserID_ColumnName].Value = m_User.ID;
			}
		}
	}
	/// <summary>
	/// Backing object for VehicleType, loaded lazily from VehicleTypeID the same way as Vehicle.
	/// Write does not save it.
	/// </summary>
	private VehicleType m_VehicleType;
	public VehicleType VehicleType
	{
		get
		{
			if(m_VehicleType == null) m_VehicleType = new BusinessObjects.VehicleType();
			if(m_VehicleType.IsNew && this[m_VehicleTypeID_ColumnName].ValueAsInt32() > 0)
			{
				m_VehicleType.Read(this[m_VehicleTypeID_ColumnName].ValueAsInt32());
			}
			return m_VehicleType;
		}
		set
		{
			if(value == null)
			{
				m_VehicleType = new BusinessObjects.VehicleType();
				this[m_VehicleTypeID_ColumnName].Value = DBNull.Value;
			}
			else
			{
				m_VehicleType = value;
				this[m_VehicleTypeID_ColumnName].Value = m_VehicleType.ID;
			}
		}
	}
	#endregion


	#region Methods definition

	/// <summary>
	/// Saves the vehicle, if one was touched, and then this record inside one Engine transaction.
	/// The results are ANDed, so a false from either call makes the whole method return false, but
	/// that still commits.
	/// </summary>
	public override bool Write()
	{
		bool bResult = true;
		try
		{
			// The transaction starts before the vehicle write, so the vehicle save, the record
			// save and the Cards update commit or roll back together.
			TelreTia.Common.DBEngine.Engine.BeginTransaction();
			if(m_Vehicle != null)
				bResult &= Vehicle.Write();

			bResult &= base.Write();
			// Runs after base.Write, so a deleted record that already had an ID also clears every
			// Cards.VehicleWeightID pointing at it in the same transaction.
			if (base.ID > 0 && base.IsDeleted)
                TelreTia.Common.DBEngine.Engine.ExtecuteSQLReturnResult(string.Format("UPDATE Cards SET VehicleWeightID = null WHERE VehicleWeightID = {0}", base.ID));

			TelreTia.Common.DBEngine.Engine.CommitTransaction();
		}
		catch(Exception huh)
		{
			// Any exception rolls back all the steps above and is thrown on to the caller, so no
			// result is returned in that case.
			TelreTia.Common.DBEngine.Engine.RollbackTransaction();
			throw huh;
		}
		return bResult;
	}

    public override string ToString()
    {
        // New objects show as an empty string. For example, Remarks "A", TaraWeight 7 and Volume
        // 3.456 give "A:    7.00", then the symbol of BOLibrary.CurrentMU, then " / 3.46 m3".
        return IsNew ? string.Empty : string.Format("{0}:    {1:####0.00} {2} / {3:####0.00} m3", Remarks, TaraWeight, BOLibrary.CurrentMU.Symbol, Volume);
    }
	#endregion
}
/// <summary>
/// Collection of persistent objects for one table or view. Objects are keyed in Elements by "k"
/// plus ID, and the raw rows are kept in TableValue. It also presents an IBindingList surface that
/// reports itself as read-only to bound consumers.
/// </summary>
public class GenericCollection : PersistentCollection, IBindingList, IList, ICollection, IEnumerable, IDisposable
{
	/// <summary>
	/// Used both in the generated SELECT and by NewObject to choose the object type.
	/// </summary>
	private		string m_TableName;

	/// <summary>
	/// Counter for keys of unsaved objects. Add decrements it before use, so unsaved items get
	/// "k-1", "k-2", … and never collide with stored positive IDs.
	/// </summary>
	private		int m_NewKeyID;

	#region Constructors
	public		GenericCollection(string sTableName) : base(sTableName) { m_TableName = sTableName; }

	/// <summary>
	/// Make a copy of the collection
	/// </summary>
	/// <param name="col">Collection to be copied</param>
	public GenericCollection(GenericCollection col) : base(col.TableName) 
	{
		if (col == null) 
			throw new ArgumentNullException("col");
		if (string.IsNullOrEmpty(col.TableName)) 
			throw new ArgumentNullException("col.TableName");

		// Takes the source's rows, filter and order so that a later ReadCollection on the copy
		// runs the same query.
		TableValue = col.TableValue;
		m_TableName = col.TableName;
		Criteria = col.Criteria; OrderBy = col.OrderBy;
		// Re-keys each element as "k" plus its ID. An unsaved element that Add stored under a
		// negative key is therefore keyed "k0" here.
		foreach(PersistentObject p in col)
			Elements.Add("k" + p.ID.ToString(), p);
	}
	#endregion
	
	#region Collection data operations definition

	/// <summary>
	/// Clears both the keyed elements and the cached rows before loading, so repeated calls replace
	/// the contents instead of appending to them.
	/// </summary>
	public override void ReadCollection()
	{
		Elements.Clear();
		TableValue.Rows.Clear();
        // When the criteria are wrapped in criteria tags, only the inner text is kept and doubled
        // quotes become single ones; 10 is the length of the opening tag. For example,
        // "x<criteria>Name = ''A''</criteria>" becomes "Name = 'A'". Criteria itself is
        // overwritten with the result.
        if (Criteria.Contains("<criteria>") && Criteria.Contains("</criteria>"))
            Criteria = Criteria.Substring(Criteria.IndexOf("<criteria>") + 10, Criteria.IndexOf("</criteria>") - Criteria.IndexOf("<criteria>") - 10).Replace("''", "'");
        // Empty criteria produce no WHERE clause at all.
        string where = (Criteria.Length == 0) ? string.Empty : " WHERE " + Criteria;
		try
		{
		        // A non-empty SelectCommandText is run verbatim and ignores everything else.
		        // Otherwise TopCount 5, ExtraOrderField "X", table "Units", Criteria "A=1" and
		        // OrderBy "X" produce "SELECT TOP 5*, X FROM Units WHERE A=1 ORDER BY X".
		        string commandText = string.IsNullOrEmpty(_selectCommandText) ? "SELECT " + (m_TopCount > 0? "TOP " + m_TopCount : string.Empty ) +"*" + ((m_ExtraOrderField.Length > 0) ? ", " + m_ExtraOrderField: string.Empty) + " FROM " + m_TableName + where + ((OrderBy.Length > 0) ? " ORDER BY " + OrderBy : string.Empty) : _selectCommandText;
		        // With no web service address the shared Engine.DBConnection is queried directly;
		        // otherwise the request goes through the web service.
		        if (String.IsNullOrEmpty(DBEngine.Engine.WebServiceAddrress))
		        {
		            SqlDataAdapter sda = new SqlDataAdapter();
                    sda.SelectCommand = new SqlCommand(commandText, Engine.DBConnection);

		            // SqlClient requires a command on a connection with an open transaction to
		            // carry that transaction, so the read joins it and can see uncommitted writes.
		            if (DBEngine.Engine.TransactionInProgress)
		                sda.SelectCommand.Transaction = Engine.Transaction;

		            // Fill adds rows to TableValue, which was emptied above.
		            sda.Fill(this.TableValue);
		        }
		        else
		        {
		            try
		            {
                        // The command text is sent encrypted, and the first returned table
                        // replaces TableValue instead of being merged into it. Failures are
                        // wrapped with the original as inner exception.
                        TableValue = DBEngine.Engine.WEBBO.GetData(DBEngine.Engine.WebConnectionName, DBEngine.Engine.Encryptor.Encrypt(commandText)).Tables[0];
		            }
		            catch (Exception ex)
		            {
		                throw new Exception("An error has occured while trying to read from database!", ex);
		            }
		        }
                Engine.LogDBEngineActivity("Collection from table: " + this.m_TableName + " was succesfully read");

		        // Objects are built up front only when LoadObjectsInCollection is set. Otherwise
		        // just the rows are loaded and the keyed indexer builds objects on demand.
		        if (LoadObjectsInCollection)
		        {
		            foreach (DataRow dr in TableValue.Rows)
		            {
		                object o = this.NewObject();
		                PersistentObject po = o as PersistentObject;
		                po.LoadFromDataRow(dr);
		                Elements.Add("k" + po.ID.ToString(), o);
		            }
		        }
            // Success resets the retry counter so the next call gets its own retries.
            m_RetriesCount = 0;
		    }
		catch (Exception exception)
		{
		    // Any failure waits 200 ms and calls this method again, up to 3 retries and so 4
		    // attempts in all. The counter is a field, so it spans the nested calls; after the
		    // last failure it is reset to 0 and that exception is thrown.
		    if (m_RetriesCount < 3)
		    {
		        System.Threading.Thread.Sleep(200);
		        m_RetriesCount++;
		        ReadCollection();
		    }
		    else
		    {
		        m_RetriesCount = 0;
		        throw exception;
		    }
		}
		finally
		{
			// Runs after every attempt, nested ones included, so the shared connection is closed
			// whether the read succeeded or not.
			Engine.CloseConnection();
		}
	}


	/// <summary>
	/// Copies the values of the changed object into the table row that has the same ID
	/// </summary>
	public void RefreshCollection(PersistentObject changedObject)
	{
	    // Rows are matched on the ID column cast to int. Each match is overwritten from the
	    // object, only TableValue changes and not Elements, and nothing happens when no row
	    // matches.
	    foreach(DataRow dr in TableValue.Rows)
	    {
	        if((int)dr["ID"] == changedObject.ID)
	            changedObject.SaveToDataRow(dr);
	    }
	}
    #endregion

    /// <summary>
    /// Extra column appended after * in the generated SELECT; ignored when SelectCommandText is
    /// set.
    /// </summary>
    public string ExtraOrderField
    {
        get { return m_ExtraOrderField; }
        set { m_ExtraOrderField = value; }
    }
    /// <summary>
    /// Values above 0 add TOP n to the generated SELECT; 0 or less means no limit.
    /// </summary>
    public int TopCount
    {
        get { return m_TopCount; }
        set { m_TopCount = value; }
    }


	#region Custom properties
	/// <summary>
	/// Return the object with a particular key
	/// </summary>
	public override object this[object key]
	{
		// When Elements holds nothing under the key, an object of the table's type is built from
		// the TableValue row whose primary key equals the key with every "k" removed, for example
		// "k42" becomes Find("42"). DataRowCollection.Find requires TableValue to have a primary
		// key. The object is stored so the next lookup is a hit.
		get
		{
			if(Elements[key] == null)
			{
				object o = this.NewObject();
				((PersistentObject)o).LoadFromDataRow(TableValue.Rows.Find(key.ToString().Replace("k",string.Empty)));
				// Checks the key rebuilt from the loaded ID, so a second lookup never adds the
				// same object twice.
				if(!Elements.ContainsKey("k" + ((PersistentObject)o).ID.ToString()))
					Elements.Add("k" + ((PersistentObject)o).ID.ToString(), o);
				return o;
			}
			else return Elements[key];
		}
		set{ base[key] = value;}
	}
    /// <summary>
    /// foreach casts every element to T, so an element of another type throws InvalidCastException.
    /// </summary>
    public List<T> ToList<T>()
    {
        List<T> res = new List<T>();
        foreach (T myT in this)
            res.Add(myT);

        return res;
    }
	/// <summary>
	/// Maps a table or view name to its business object type; views and "Quick" names share the
	/// type of their base table. Names not listed give a plain PersistentObject for this table.
	/// ReadCollection and the keyed indexer both depend on this, so a new table needs a case here
	/// to load as its own type.
	/// </summary>
	public		object NewObject()
	{
		object o = null;
		switch(m_TableName)
		{
			case "Units":o = new Unit();break;
			case "Vehicles":case"PickerCaseView":o = new Vehicle();break;
			case "VehicleGroups":case"QuickVehicleGroups":o = new VehicleGroup();break;
			case "VehicleTypes":o = new VehicleType();break;
			case "VehicleWeights":o = new VehicleWeight();break;
			case "Projects":o = new Project();break;
			case "ClientGroups":case "QuickClientGroups":o = new ClientGroup();break;
			case "Orders":case "OrdersView":case "OrdersLabWetView":case "OrdersLabDryView":o = new Order();break;
			case "Products":case "QuickProducts":o = new Product();break;
            case "Inventory": o = new Inventory(); break;
            case "ProductGroups": case "QuickProductGroups": o = new ProductGroup(); break;
            case "ProductTypes": case "QuickProductTypes": o = new ProductType(); break;
            case "Clients": case "CTCApplications": o = new Client(); break;
			case "Cards":case "CardsView":o = new Card();break;
			case "Departments": case "DepartmentRestrictionsView": case "QuickDepartments": o = new Department(); break;
			case "TransportZones":o = new TransportZone();break;
			case "QuickCompanies":case"Companies":o = new Company();break;
            case "PriceLists": case "PickerPriceListView": o = new PriceList(); break;
            case "PriceListDetails": case "PriceListDetailsView": case "PricesView": o = new PriceListDetail(); break;
			case "CreditLimits":case"QuickCreditLimits":o = new CreditLimit();break;
			case "ProductLimits":case"QuickProductLimits":o = new ProductLimit();break;
			case "DepartmentProductRestrictions":o = new DepartmentProductRestriction();break;
			case "DepartmentClientRestrictions":o = new DepartmentClientRestriction();break;
			case "DepartmentProjectRestrictions":o = new DepartmentProjectRestriction();break;
			case "DepartmentVehicleRestrictions":o = new DepartmentVehicleRestriction();break;
			case "DepartmentStorageRestrictions":o = new DepartmentStorageRestriction();break;
			case "ClientContacts":o = new ClientContact();break;
			case "ClientContactsCreditCards":o = new ClientContactCreditCard();break;
			case "PostRegions":o = new PostRegion();break;
			case "PostCodes": o = new PostCode(); break;
			case "Modules": case "ModuleRestrictionsView": o = new Module(); break;
			case "QuickProfiles": case "Profiles": o = new Profile(); break;
            case "ProfilePermissions": case "QuickProfilePermissions": o = new ProfilePermission(); break;
			case "Users":o = new User();break;
			case "ScalesReader":o = new ScaleReader();break;
			case "AppSettings":o = new AppSetting();break;
			case "Events":o = new Event();break;
			case "ProductSuppliers":case "ProductSuppliersView":case "QuickProductSuppliers":o = new ProductSupplier();break;
			case "OrderLineAssay":o = new OrderLineAssay();break;
			case "OrderLines":case "PickerOrderLinesView":o = new OrderLine();break;
			case "PickerGrouppedOrdersView":o = new Order();break;
			case "Payments":case "PaymentsView":o = new Payment();break;
			case "PaymentDetails":o = new PaymentDetails();break;
			case "Invoices":o = new Invoices();break;
			case "DOT":o = new DOT();break;
			case "Storages":case "StoragesView":o = new Storage();break;
			case "StorageHistory":o = new StorageHistory();break;
			case "ExternalOrders":o = new ExternalOrder();break;
			case "TransportRoutes":o = new TransportRoute();break;
			case "TransportRouteDetails":case"TransportRouteDetailsView": o = new TransportRouteDetail();break;
			case "ProjectTypes":case"QuickProjectTypes":o = new ProjectType();break;
            case "TransportZonesVehicleTypes": o = new TransportZoneVehicleType(); break;
            case "ProjectsTransportZones": o = new ProjectTransportZone(); break;
            case "ProjectsTransportProducts": o = new ProjectTransportProduct(); break;
            case "ProjectsVehicleTypes": o = new ProjectVehicleType(); break;
			case "ProductPriceHistory":o = new ProductPriceHistory();break;
            case "ClientsProjectsPriceLists": o = new ClientProjectPriceList(); break;
            case "CashDrawer": o = new CashDrawer(); break;
            case "CashDrawerDetails": o = new CashDrawerDetails(); break;
			case"QuickVINs":case "VINData": o = new VINData();break;
            case "RemarksHistory": o = new RemarksHistory(); break;
			case "ScheduledEmails":o = new ScheduledEmails();break;
            case "BatchPayment": o = new BatchPayment(); break;
			case "ChangesLog":o = new ChangeLog();break;
            case "CashRegister": o = new CashRegister(); break;
			case "CustomFields":o = new CustomField();break;
			default: o = new PersistentObject(this.TableName);break;
		}

		return o;
	}

	#endregion

	#region IBindingList Members
	public void AddIndex(PropertyDescriptor property) 
	{
		throw new Exception ("The method or operation is not implemented.");
	}
	public object AddNew() 
	{
        throw new Exception("The method or operation is not implemented.");
	}

    /// <summary>
    /// AllowEdit, AllowNew and AllowRemove all return false, which tells binding consumers not to
    /// offer editing, adding or deleting.
    /// </summary>
    public bool AllowEdit
    {
        get { return false; }
    }

    public bool AllowNew
    {
        get { return false; }
    }

    public bool AllowRemove
    {
        get { return false; }
    }

    public void ApplySort(PropertyDescriptor property, ListSortDirection direction)
    {
        throw new Exception ("The method or operation is not implemented.");
    }

    /// <summary>
    /// Ignores the property and looks up the key "k" plus the key's text, so 42 searches "k42" and
    /// null searches "k"; it returns the position in Elements.
    /// </summary>
    public int Find(PropertyDescriptor property, object key)
    {
        return Elements.IndexOfKey("k" + (key == null ? null : key.ToString()));
    }

    /// <summary>
    /// Reports a fixed ascending sort on ID (see SortDirection and SortProperty) while
    /// SupportsSorting stays false.
    /// </summary>
    public bool IsSorted
    {
        get { return true; }
    }

    public event ListChangedEventHandler ListChanged;

    public void RemoveIndex(PropertyDescriptor property)
    {
        throw new Exception ("The method or operation is not implemented.");
    }

    public void RemoveSort()
    {
        throw new Exception ("The method or operation is not implemented.");
    }

    public ListSortDirection SortDirection
    {
        get { return ListSortDirection.Ascending; }
    }

    public PropertyDescriptor SortProperty
    {
        get {
            // A throwaway PersistentObject of this table is built only to get the descriptor for
            // its ID property. Find returns null if there is none.
            PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(new PersistentObject(this.TableName));
            return pdc.Find("ID", false);
        }
    }

    public bool SupportsChangeNotification
    {
        get { return true; }
    }

    public bool SupportsSearching
    {
        get { return true; }
    }

    public bool SupportsSorting
    {
        get { return false; }
    }

	/// <summary>
	/// Objects with ID 0 get the next negative key, so two unsaved objects become "k-1" and "k-2".
	/// The return value is the object's ID, not a list position, so unsaved objects return 0. A
	/// stored ID already present under its key is not replaced here.
	/// </summary>
	public virtual int Add(object value) 
	{
		int id = ((PersistentObject)value).ID;
		if(id == 0)
		{
		    m_NewKeyID--;
			Elements.Add("k" + m_NewKeyID.ToString(), value);
		}
		else
			Elements.Add("k" + id.ToString(), value);
						
		return ((PersistentObject)value).ID;
	}

    public bool Contains(object value)
    {
        throw new Exception ("The method or operation is not implemented.");
    }

    /// <summary>
    /// Searches the values of Elements, so the result is a position in key order.
    /// </summary>
    public int IndexOf(object value)
    {
        return Elements.IndexOfValue(value);
    }

    public void Insert(int index, object value)
    {
        throw new Exception ("The method or operation is not implemented.");
    }

    public bool IsFixedSize
    {
        get { throw new Exception ("The method or operation is not implemented."); }
    }

    /// <summary>
    /// Reports read-only to binding consumers, yet RemoveAt, Clear and Remove still change
    /// Elements.
    /// </summary>
    public bool IsReadOnly
    {
        get { return true; }
    }

    public void RemoveAt(int index)
    {
        // Removes by position from Elements only; the matching row stays in TableValue.
        base.Elements.RemoveAt(index);
    }

    #endregion

    #region ICollection Members
    /// <summary>
    /// The explicit IList members forward to the base collection's Clear and Remove.
    /// </summary>
    void IList.Clear()
    {
        base.Clear();
    }

    void IList.Remove(object value)
    {
        base.Remove(value);
    }

    public void CopyTo(Array array, int index)
    {
        throw new Exception ("The method or operation is not implemented.");
    }

    public bool IsSynchronized
    {
        get { throw new Exception ("The method or operation is not implemented."); }
    }

    public object SyncRoot
    {
        get {throw new Exception ("The method or operation is not implemented."); }
    }

    #endregion

    public void Dispose()
    {
        // After this Elements is null, so any later read or lookup on this collection throws.
        this.Elements = null;
        this.TableValue.Dispose();
    }

	#region IList Members

    object IList.this[int index]
    {
        get
        {
            // Positional access goes to the base integer indexer, not to the "k"-keyed indexer
            // above.
            return base[index];
        }
        set
        {
            base[index] = value;
        }
    }

    #endregion

    /// <summary>
    /// When non-empty, ReadCollection runs this text as is, bypassing Criteria, OrderBy, TopCount
    /// and ExtraOrderField, although the criteria unwrapping still runs.
    /// </summary>
    public string SelectCommandText
    {
        get { return _selectCommandText; }
        set { _selectCommandText = value; }
    }

    public object GetObjectByFilter(string filter)
    {
        try
        {
            // The filter stays set on TableValue.DefaultView after the call, so anything else
            // using that view sees it too.
            DataView dv = TableValue.DefaultView;
            dv.RowFilter = filter;
            // Takes the first column of the first matching row as the ID, then returns only an
            // object already held under "k" plus that value. Any exception, such as bad filter
            // syntax, gives null.
            if (dv.Count > 0 && ContainsKey("k" + dv[0][0]))
                return this["k" + dv[0][0]];
            return null;
        }
        catch
        {
            return null;
        }
    }
    private string _selectCommandText;
    /// <summary>
    /// Shared by the recursive ReadCollection calls to count retries.
    /// </summary>
    private int m_RetriesCount = 0;
    private string m_ExtraOrderField = string.Empty;
    private int m_TopCount = 0;
}

/// <summary>
/// Static front over Engine. Every setting here is process-wide, so changing, for example,
/// ConnectionString affects all later calls.
/// </summary>
public class DBAccess
{
	#region Generic methods definition
	/// <summary>
	/// Use this method to start a transaction.
	/// </summary>
	public static void BeginTransaction()
	{
		Engine.BeginTransaction();
	}

	/// <summary>
	/// Use this method to commit a running transaction.
	/// </summary>
	public static void CommitTransaction()
	{
		Engine.CommitTransaction();
	}

	/// <summary>
	/// Use this method to roll back a running transaction.
	/// </summary>
	public static void RollbackTransaction()
	{
		Engine.RollbackTransaction();
	}

	/// <summary>
	/// Use this property to see if a transaction is actually running.
	/// </summary>
	public static bool TransactionInProgress
	{
		get{return Engine.TransactionInProgress;}
	}

	public		static string ConnectionString
	{
		get{return Engine.ConnectionString;}
		set{Engine.ConnectionString = value;}
	}

	/// <summary>
	/// A non-empty address makes GenericCollection reads go through the web service instead of the
	/// SQL connection.
	/// </summary>
	public		static string WebServiceAddrress
	{
		get{return Engine.WebServiceAddrress;}
		set{Engine.WebServiceAddrress = value;}
	}

	public		static string WebConnectionName
	{
		get{return Engine.WebConnectionName;}
		set{Engine.WebConnectionName = value;}
	}

	public		static string DatabaseName
	{
        get { return Engine.DBConnection.Database; }
	}

	public static decimal GetSum(string tableName, string sumField, string criteria)
	{
		return Engine.GetSum(tableName, sumField, criteria);
	}

	public static int GetCount(string tableName, string criteria)
	{
		return Engine.GetCount(tableName, criteria);
	}

	public static bool Exists(string tableName, string criteria)
	{
		return Engine.Exists(tableName, criteria);
	}

	public static long GetNextRefNo(string tableName, PersistentObject parent)
	{
        // Reads the current company's ReplicationIDAsRefNo setting, with default "1", on every
        // call, and passes whether it equals "1". A null parent is sent as ID 0.
        bool replicationIDAsRefNo = GetAppSetting("ReplicationIDAsRefNo", "1", BOLibrary.CurrentCompany, null, null).Value == "1";
        if (parent == null)
            return Engine.GetNextRefNo(tableName, 0, replicationIDAsRefNo);
        else
            return Engine.GetNextRefNo(tableName, parent.ID, replicationIDAsRefNo);
	}

	public		static int DeleteRecords(string tableName, string criteria)
	{
		return Engine.DeleteRecords(tableName, criteria);
	}

    public static string GetDBSettings(int departmentID, string settingName, string defaultValue)
    {
        return Engine.GetDBSettings(departmentID, settingName, defaultValue);
    }
    /// <summary>
    /// Overload without a machine; it passes null, so only rows with no MachineID match.
    /// </summary>
    public static AppSetting GetAppSetting(string settingName, object defaultValue, Company company = null, Department department = null, User user = null)
    {
        return GetAppSetting(settingName, defaultValue, company, department, user, null);
    }

    /// <summary>
    /// Returns null, not an empty collection, when nothing matches. Criteria start with
    /// RecordDeleted = 0; for example {"ID": [1,2], "Flag": null} gives "RecordDeleted = 0 AND ID
    /// IN (1, 2) AND Flag IS NULL".
    /// </summary>
    public static GenericCollection GetData(string tableName, Dictionary<string, IEnumerable> criteria = null)
    {
        GenericCollection data = new GenericCollection(tableName);
        data.Criteria += "RecordDeleted = 0";
        if (criteria != null)
        foreach (KeyValuePair<string, IEnumerable> keyValue in criteria)
        {
            // null filter
            if (keyValue.Value == null)
                data.Criteria += " AND " + keyValue.Key + " IS NULL";
            else
            {
                // get generics 
                Type t = keyValue.Value is Array ? typeof(IEnumerable<>).MakeGenericType(keyValue.Value.GetType().GetElementType()) : keyValue.Value.GetType();

                if (t.GenericTypeArguments.Length > 0)
                {
                    // ids
                    if (t.GenericTypeArguments[0] == typeof(int))
                        data.Criteria += IntArrayToSQLInCondition(keyValue.Key, keyValue.Value.Cast<int>().ToArray());

                    // flags
                    else if (t.GenericTypeArguments[0] == typeof(string))
                        data.Criteria += StringArrayToSQLInCondition(keyValue.Key, keyValue.Value.Cast<string>().ToArray());
                    // between dates
                    else if (t.GenericTypeArguments[0] == typeof(DateTime))
                    {
                        DateTime[] data2 = keyValue.Value.Cast<DateTime>().ToArray();

                        // Exactly two dates give an inclusive BETWEEN in invariant ISO format; any
                        // other count throws ArgumentException.
                        if (data2.Length == 2)
                            data.Criteria += " AND " + keyValue.Key + " BETWEEN '" + data2[0].ToString("yyyy-MM-ddTHH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture) + "' AND '" + data2[1].ToString("yyyy-MM-ddTHH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture) + "'";
                        else
                            throw new ArgumentException("Invalid parameter entry: datetime of DBAccess.GetData must include only two dates.", "criteria");
                    }
                    else
                        throw new NotSupportedException();
                }
            }
        }
        data.ReadCollection();

        // empty data condition
        return (data.Count == 0) ? null : data;
    }

    /// <summary>
    /// Doubles single quotes so that the text fits inside a quoted SQL literal: O'Brien becomes
    /// O''Brien. Null stays null.
    /// </summary>
    private static string EscapeSqlText(string value)
    {
        return value == null ? null : value.Replace("'", "''");
    }

    private static string StringArrayToSQLInCondition(string columnName, string[] array)
    {
        // An empty array returns a condition that is always false, so the query matches nothing
        // instead of failing on "IN ()".
        if (array.Length == 0)
            return " AND 1 = 0";
        string data = " AND " + columnName + " IN (";
        for (int i = 0; i < array.Length; i++)
        {
            // For example, ["a", "b'c"] on Col gives " AND Col IN ('a', 'b''c')".
            data += "'" + EscapeSqlText(array[i]) + "'";
            if ((i + 1) != array.Length)
                data += ", ";
            else
                data += ")";
        }
        return data;
    }

    private static string IntArrayToSQLInCondition(string columnName, int[] array)
    {
        if (array.Length == 0)
            return " AND 1 = 0";
        string data = " AND " + columnName + " IN (";
        for (int i = 0; i < array.Length; i++)
        {
            // For example, [3, 7] on Col gives " AND Col IN (3, 7)".
            data += array[i].ToString();
            if ((i + 1) != array.Length)
                data += ", ";
            else
                data += ")";
        }
        return data;
    }

    public static AppSetting GetAppSetting(string settingName, object defaultValue, Company company, Department department, User user, string machine)
    {
        // Chooses between the in-memory lookup and a database query from UseCachedAppSettings.
        if (UseCachedAppSettings)
            return GetAppSettingCached(settingName, defaultValue, company, department, user, machine);
        else
            return GetAppSettingNotCached(settingName, defaultValue, company, department, user, machine);
    }

    /// <summary>
    /// Queries for an exact scope: each level that is null must be NULL in the row, so a company
    /// lookup never falls back to a global row. When nothing matches, a new AppSetting is built
    /// from the default value.
    /// </summary>
    public static AppSetting GetAppSettingNotCached(string settingName, object defaultValue, Company company, Department department, User user, string machine)
    {
        GenericCollection settings = new GenericCollection("AppSettings");
        settings.Criteria = "RecordDeleted = 0 AND Name = '" + EscapeSqlText(settingName) + "'";
        if (company != null)
            settings.Criteria += " AND CompanyID = " + company.ID;
        else
            settings.Criteria += " AND CompanyID IS NULL ";
        if (department != null)
            settings.Criteria += " AND DepartmentID = " + department.ID;
        else
            settings.Criteria += " AND DepartmentID IS NULL ";
        if (user != null)
            settings.Criteria += " AND UserID = " + user.ID;
        else
            settings.Criteria += " AND UserID IS NULL ";
        if (!string.IsNullOrEmpty(machine))
            settings.Criteria += " AND MachineID = '" + EscapeSqlText(machine.Trim()) + "'";
        else
            settings.Criteria += " AND MachineID IS NULL ";
        settings.ReadCollection();
        return (settings.Count > 0) ? (AppSetting)settings[0] : new AppSetting(settingName, defaultValue, company, department, user, machine);
    }

    public static AppSetting GetAppSettingCached(string settingName, object defaultValue, Company company, Department department, User user, string machine)
    {
        // The cache reloads when null or empty, so with no stored settings every call queries
        // again.
        if (BOLibrary.AppSettings == null || BOLibrary.AppSettings.Count == 0)
        {
            BOLibrary.AppSettings = new GenericCollection("AppSettings");
            // Loads every non-deleted setting once. In LIKE the underscore matches any one
            // character, so every name starting with "SS" and at least one more character is left
            // out, together with the two named settings. Lookups for those always fall back to the
            // default.
            BOLibrary.AppSettings.Criteria = "RecordDeleted = 0 AND Name <> 'DepRunningNo' AND Name <> 'DBLicenseDetails' AND Name NOT LIKE 'SS_%'";
            BOLibrary.AppSettings.ReadCollection();
        }
        // Same scope rules as the uncached lookup, but written in DataView filter syntax and run
        // in memory through GetObjectByFilter.
        string settingsFilter = "Name = '" + EscapeSqlText(settingName) + "'";
        if (company != null)
            settingsFilter += " AND CompanyID = " + company.ID;
        else
            settingsFilter += " AND CompanyID IS NULL ";
        if (department != null)
            settingsFilter += " AND DepartmentID = " + department.ID;
        else
            settingsFilter += " AND DepartmentID IS NULL ";
        if (user != null)
            settingsFilter += " AND UserID = " + user.ID;
        else
            settingsFilter += " AND UserID IS NULL ";
        if (!string.IsNullOrEmpty(machine))
            settingsFilter += " AND MachineID = '" + EscapeSqlText(machine.Trim()) + "'";
        else
            settingsFilter += " AND MachineID IS NULL ";
        object obj = BOLibrary.AppSettings.GetObjectByFilter(settingsFilter);
        return (obj != null) ? (AppSetting)obj : new AppSetting(settingName, defaultValue, company, department, user, machine);
    }

    public static AppSetting GetAppSettingValue(string settingName, object defaultValue, int? companyID, int? departmentID, int? userID)
    {
        return GetAppSettingValue(settingName, defaultValue, companyID, departmentID, userID, null);
    }
    /// <summary>
    /// Like GetAppSettingNotCached but takes raw nullable IDs, and always queries, ignoring the
    /// cache.
    /// </summary>
    public static AppSetting GetAppSettingValue(string settingName, object defaultValue, int? companyID, int? departmentID, int? userID, string machineID)
    {
        GenericCollection settings = new GenericCollection("AppSettings");
        settings.Criteria = "RecordDeleted = 0 AND Name = '" + EscapeSqlText(settingName) + "'";
        if (companyID.HasValue)
            settings.Criteria += " AND CompanyID = " + companyID;
        else
            settings.Criteria += " AND CompanyID IS NULL ";
        if (departmentID.HasValue)
            settings.Criteria += " AND DepartmentID = " + departmentID;
        else
            settings.Criteria += " AND DepartmentID IS NULL ";
        if (userID.HasValue)
            settings.Criteria += " AND UserID = " + userID;
        else
            settings.Criteria += " AND UserID IS NULL ";
        if (!string.IsNullOrEmpty(machineID))
            settings.Criteria += " AND MachineID = '" + EscapeSqlText(machineID.Trim()) + "'";
        else
            settings.Criteria += " AND MachineID IS NULL ";
        settings.ReadCollection();
        return (settings.Count > 0) ? (AppSetting)settings[0] : new AppSetting(settingName, defaultValue, companyID, departmentID, userID, machineID);
    }

    public static void ChangeMeasurementUnit(Unit newUnit, Unit oldUnit)
    {
        // Does nothing when both units have the same ID; otherwise runs the ChangeMeasurementUnit
        // stored procedure with both IDs.
        if (newUnit.ID == oldUnit.ID)
            return;
        System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand();
        command.CommandType = System.Data.CommandType.StoredProcedure;
        command.CommandText = "ChangeMeasurementUnit";
        command.Parameters.AddWithValue("@NewUnitID", newUnit.ID);
        command.Parameters.AddWithValue("@OldUnitID", oldUnit.ID);
        DBEngine.Engine.ExecuteCommand(command);
    }

	public static DBEngine.WEBBO.BusinessObject WEBBO
	{
        get{return DBEngine.Engine.WEBBO;}
	}

    public static bool UseCachedObjects
    {
        get { return Engine.UseCachedObjects; }
        set { Engine.UseCachedObjects = value; }
    }

    /// <summary>
    /// False by default, so each AppSetting lookup queries the database until caching is switched
    /// on.
    /// </summary>
    private static bool m_UseCachedAppSettings = false;

    public static bool UseCachedAppSettings
    {
        get { return m_UseCachedAppSettings; }
        set
        {
            m_UseCachedAppSettings = value;
            // Turning caching off drops the cached collection, so turning it back on reloads fresh
            // settings.
            if (!m_UseCachedAppSettings)
                BOLibrary.AppSettings = null;
        }
    }

	#endregion
}
#endregion

}
