/*
 * Maps database table rows to in-memory objects and writes those objects back.
 * PersistentCollection runs a SELECT over one table, fills a DataTable, and can turn each row into
 * a PersistentObject kept in a SortedList under keys of the form "k" plus the row ID.
 * PersistentObject holds one row as Column values: it reads, inserts, updates and deletes that
 * row, either through a SqlConnection or through the WEBBO service with encrypted SQL, depending
 * on Engine.WebServiceAddrress. Column ValueChanged events set the object's dirty flag, and Write
 * skips objects that are not dirty. Read, Write, UpdateField and Delete share a retry counter and
 * make up to three retries, 200 ms apart, before rethrowing.
 */
#region Using directives

using System;
using System.Threading;
using System.Collections;
using System.Data;
using System.Data.SqlClient;

#endregion

namespace TelreTia.Common.DBEngine
{
    /// <summary>
    /// Wraps one table as a DataTable plus an optional set of PersistentObject instances. With lazy
    /// loading, only the DataTable is filled at first; objects are built later by the indexers or
    /// by enumeration.
    /// </summary>
    public class PersistentCollection : IEnumerable
    {
        #region Data members

        string m_TableName;
        /// <summary>
        /// Counter for temporary keys of unsaved objects. It starts at 0 and is decremented before
        /// each use, so successive Add calls with ID 0 get keys "k-1", "k-2" and so on. These keys
        /// never clash with positive database IDs.
        /// </summary>
        int  m_NewKeyID;
        string m_Criteria = string.Empty;
        string m_OrderBy  = string.Empty;
        /// <summary>
        /// Keyed by strings such as "k42". PersistentObjectsComparer sorts the keys by their
        /// numeric part, so enumeration follows ID order and temporary negative keys come before
        /// stored rows.
        /// </summary>
        protected SortedList Elements = new SortedList(new PersistentObjectsComparer());
        /// <summary>
        /// The rows from the last ReadCollection. Count, RefreshFromDataTable and the key indexer
        /// read from it even when Elements is empty.
        /// </summary>
        internal System.Data.DataTable m_DataTable = new System.Data.DataTable();
        /// <summary>
        /// When false, ReadCollection fills only the DataTable. The first index or enumeration
        /// access then sets this flag back to true and reads again to build the objects.
        /// </summary>
        protected bool LoadObjectsInCollection = true;
        
        #endregion

        #region DefaultConstructor

        /// <summary>
        /// Criteria and OrderBy start empty, so a plain ReadCollection selects every row in table
        /// order.
        /// </summary>
        public PersistentCollection(string sTableName)
        {
            m_TableName = sTableName;                   
            m_Criteria  = string.Empty;
           
        }

        #endregion

        #region Accessors

        /// <summary>
        /// Looks up an object by its "k"-prefixed key. On a miss it builds the object from the
        /// DataTable row whose primary key equals the key with "k" removed, caches it in Elements
        /// and returns it. A key with no matching row passes a null row to LoadFromDataRow.
        /// </summary>
        public virtual object this[object key] 
        {
            get
            {
                if (Elements[key] == null)
                {
                    PersistentObject pObj = new PersistentObject(TableName);
                    // Rows.Find relies on the primary key that the TableValue getter sets to the
                    // "ID" column each time it is read.
                    pObj.LoadFromDataRow(TableValue.Rows.Find(key.ToString().Replace("k", string.Empty)));                            
                    // The object is stored under its own ID rather than under the given key, so
                    // the two match only when the identity value equals the key's number.
                    Elements.Add("k" + pObj.ID.ToString(), pObj);
                    return pObj;
                }
                else
                    return (PersistentObject)Elements[key];
            }
            set 
            {
                 Elements[key] = value;                
            }
        }

        public object this[int index] 
        {
            get
            {
                // The reload happens only when nothing is cached and the last read skipped object
                // creation. It runs ReadCollection again, which queries the database a second
                // time.
                if (Elements.Count == 0 && !LoadObjectsInCollection)
                {
                    LoadObjectsInCollection = true;
                    ReadCollection();
                }
                return (PersistentObject)Elements.GetByIndex(index);
            }
            set 
            {
                Elements.SetByIndex(index, value);
            }
        }

        public bool ContainsKey(object key)
        {
            return Elements.ContainsKey(key);
        }

        #endregion
        
        #region Operations

		/// <summary>
		/// Sets the lazy-loading mode before reading. Passing false fills only the DataTable and
		/// leaves Elements empty.
		/// </summary>
		public void ReadCollection(bool loadObjectsInCollection)
		{
			LoadObjectsInCollection = loadObjectsInCollection;
			ReadCollection();
		}

        /// <summary>
        /// Clears cached objects and rebuilds the query from Criteria and OrderBy. For example,
        /// Criteria "Active = 1" and OrderBy "Name" on table T give "SELECT * FROM T WHERE Active =
        /// 1 ORDER BY Name". Both strings are concatenated into the SQL as they are.
        /// </summary>
        public virtual void ReadCollection()
        {           
            Elements.Clear();
            string sCriteria = Criteria.Length == 0 ? string.Empty : " WHERE " + Criteria;
            string sSQL = "SELECT * FROM " + m_TableName + sCriteria + (m_OrderBy.Length > 0 ? " ORDER BY " + m_OrderBy : string.Empty);
            if (string.IsNullOrEmpty(Engine.WebServiceAddrress))
            {
                // Direct path: joins the running Engine transaction when there is one, so rows
                // that the same transaction has not yet committed are visible.
                System.Data.SqlClient.SqlDataAdapter adapter = new SqlDataAdapter(sSQL, Engine.DBConnection);
                if (Engine.TransactionInProgress) adapter.SelectCommand.Transaction = Engine.Transaction;
                // The existing DataTable instance is cleared and refilled here, whereas the web
                // path below replaces the instance with the service's first table.
                m_DataTable.Clear();
                adapter.Fill(m_DataTable);
            }
            else
            {
                try
                {
                    m_DataTable = Engine.WEBBO.GetData(Engine.WebConnectionName, Engine.Encryptor.Encrypt(sSQL)).Tables[0];
                }
                catch (Exception ex)
                {
                    throw new Exception("An error has occured while trying to read from database!", ex);
                }
            }
            
            // In lazy mode the method stops here, leaving Elements empty with its data only in the
            // DataTable.
            if (!LoadObjectsInCollection) return;            
            foreach (DataRow row in TableValue.Rows)
            {
                PersistentObject pObj = new PersistentObject(m_TableName);
                pObj.LoadFromDataRow(row);
                // The key comes from the first column of the row, converted to int. This assumes
                // the first column holds the numeric ID; a duplicate value makes SortedList.Add
                // throw.
                Elements.Add("k" + Convert.ToInt32(row[0]).ToString(), pObj);
            }
        }

        /// <summary>
        /// Writes every cached object inside one Engine transaction and rolls back if any write
        /// throws. Each PersistentObject.Write also calls BeginTransaction, CommitTransaction and
        /// CloseConnection itself.
        /// </summary>
        public virtual void WriteCollection()
        {
            try
            {
                Engine.BeginTransaction();                
                foreach(PersistentObject pObj in Elements.Values)
                    pObj.Write();
                Engine.CommitTransaction();
            }
	        catch(Exception ex)
	        {
                Engine.RollbackTransaction();
                throw ex;
	        }
            finally
            {
                Engine.CloseConnection();
            }
        }

        /// <summary>
        /// Soft delete by default: each object gets RecordDeleted set to true and is written,
        /// instead of having its row removed.
        /// </summary>
        public void DeleteCollection()
        {
            DeleteCollection(false);
        }

        public void DeleteCollection(bool deleteFromDatabase)
        {
            try
            {
                // Objects with ID 0 were never inserted, so they are skipped. Deletion stops at
                // the first exception, and the connection is closed either way.
                foreach(PersistentObject pObj in Elements.Values)
                    if(pObj.ID != 0) pObj.Delete(deleteFromDatabase);
            }
            catch( Exception ex )
            {
                throw ex;
            }
            finally
            {
                Engine.CloseConnection();
            }
        }

        #endregion
	
        #region Properties
        
        public string Criteria
        {
            get {return m_Criteria;}
            set {m_Criteria = value;}
        }

        public string OrderBy
        {
            get {return m_OrderBy;}
            set {m_OrderBy = value;}
        }

        /// <summary>
        /// Objects with ID 0 get a new negative temporary key; stored objects use their ID. Adding
        /// a second object whose key already exists makes SortedList.Add throw.
        /// </summary>
        public void Add(PersistentObject pObj)
        {
            if (pObj.ID == 0)
            {
                m_NewKeyID--;
                Elements.Add("k" + m_NewKeyID.ToString(), pObj);
            }
            else
            {
                Elements.Add("k" + pObj.ID.ToString(), pObj);
            }
        }

        public void Clear()
        {
           Elements.Clear();
        }

        public void Remove(object key)
        {
            Elements.Remove(key);
        }


        public object GetByIndex(int index)
        {
            return Elements.GetByIndex(index);
        }
  
        /// <summary>
        /// Counts rows in the DataTable, not cached objects. After a lazy read this can be non-zero
        /// while CountElements is 0.
        /// </summary>
        public virtual int Count
        {
            get {return TableValue.Rows.Count;}
        }

        public virtual int CountElements
        {
            get { return Elements.Count; }
        }

        protected string TableName
        {
            get { return m_TableName; }
        }

        public System.Data.DataTable TableValue
        {
            get
            {
                // The primary key is reset to the "ID" column on every get, so the key indexer's
                // Rows.Find works even after the web path or the setter replaced the table.
                m_DataTable.PrimaryKey = new DataColumn[1] { m_DataTable.Columns["ID"] };
                return m_DataTable;
            }
            set
            {
                m_DataTable = value;
            }
        }

        public bool IsDirty
        {
            get
            {
                foreach (PersistentObject pObj in Elements.Values)
                {
                    if (pObj.IsDirty) return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Merges the DataTable rows into Elements and marks each merged object dirty so that
        /// WriteCollection will write it. A row with a DBNull ID gets key "k" plus a counter that
        /// starts at -1000 and advances for every row, so a null-ID third row becomes "k-997".
        /// </summary>
        public void RefreshFromDataTable()
        {
            int iKeyId = -1000;
            foreach (DataRow row in TableValue.Rows)
            {
                iKeyId++;
                string strKeyId = "k" + (row["ID"] == System.DBNull.Value ? iKeyId.ToString() : row["ID"].ToString());
                if( Elements[strKeyId] == null )
                {
                    PersistentObject obj = new PersistentObject(TableName);
                    // A new object takes the row values as both Value and OriginalValue, so an
                    // UPDATE would see no changes for it. Its ID stays 0, so Write inserts it.
                    foreach (Column col in obj.m_Columns)
                        col.OriginalValue = col.Value = row[col.ColumnName];
                    obj.IsDirty = true;
                    Elements.Add(strKeyId, obj);
                }
                else
                {
                    PersistentObject obj = (Elements[strKeyId] as PersistentObject);
                    // An existing object gets only new Values; OriginalValue is kept so that
                    // Write's UPDATE includes the columns that changed.
                    foreach (Column col in obj.m_Columns)
                        col.Value = row[col.ColumnName];
                    obj.IsDirty = true;
                }
            }
        }
        #endregion
        #region IEnumerable Members

        /// <summary>
        /// Yields cached objects in key order. It applies the same one-time lazy reload as the
        /// index-based indexer.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            if (Elements.Count == 0 && !LoadObjectsInCollection)
            {
                LoadObjectsInCollection = true;
                ReadCollection();
            }
            foreach (object obj in Elements.Values)
            {
                yield return obj;
            }
        }

        #endregion
    }

    /// <summary>
    /// Orders keys numerically after removing leading 'k' characters. For example, "k12" sorts
    /// after "k9", and "k-3" parses to -3 and sorts before both. A key with no numeric part makes
    /// Convert.ToInt32 throw FormatException.
    /// </summary>
    public class PersistentObjectsComparer : IComparer
    {
        #region IComparer Members

        int IComparer.Compare(object x, object y)
        {
            int intKeyX = Convert.ToInt32(x.ToString().TrimStart('k'));
            int intKeyY = Convert.ToInt32(y.ToString().TrimStart('k'));
            return intKeyX.CompareTo(intKeyY);
        }

        #endregion
    }

    /// <summary>
    /// One table row as a set of Column objects, with state flags. m_ID == 0 means the row is not
    /// stored yet, so Write inserts it. IsDirty decides whether Write runs at all. Column
    /// OriginalValue holds the last value read or written and drives UPDATE change detection.
    /// </summary>
    public class PersistentObject : IComparable
    {
        #region Default constructor
        
        /// <summary>
        /// A fresh object is new and clean, with ID 0, so Write inserts it once a column change
        /// marks it dirty.
        /// </summary>
        public PersistentObject()
		{
			m_ID = 0;
			m_IsDirty = false;
			m_IsNew = true;
		}
		
		#endregion
		
		#region String constructor

		/// <summary>
		/// Gets the table's columns from Engine.GetColumns and subscribes to each column's
		/// ValueChanged so any edit marks the object dirty. For the table named
		/// DiscountProductConnect, the WHERE clauses use the InternalID column instead of ID.
		/// </summary>
		public PersistentObject(string tableName) : this()
		{
			m_TableName = tableName;
            m_Columns   = Engine.GetColumns(m_TableName);
            if (tableName == "DiscountProductConnect")
                this.identityColumnName = "InternalID";
            foreach (Column value in m_Columns)
            {
                value.ValueChanged += new EventHandler(this.value_ValueChanged);
            }
		}
		
		#endregion

        #region Columns constructor

        /// <summary>
        /// Same as the table-name constructor, but uses the given Columns instead of asking Engine,
        /// and subscribes to their changes in the same way.
        /// </summary>
        public PersistentObject(string tableName, Columns columns)
            : this()
        {
            m_TableName = tableName;            
            m_Columns = columns;
            if (tableName == "DiscountProductConnect")
                this.identityColumnName = "InternalID";
            foreach(Column value in m_Columns)
            {
                value.ValueChanged += new EventHandler(this.value_ValueChanged);
            }

        }

        #endregion

        #region Data members
		/// <summary>
		/// The column used in the WHERE clauses of Read, Write, UpdateField and Delete and read by
		/// LoadFromDataRow. The ID property setter always writes the column named "ID", whatever
		/// this holds.
		/// </summary>
		private string identityColumnName = "ID";
        internal Columns m_Columns = new Columns();

        private string m_TableName;
        private int m_ID;
		private bool m_IsDirty;
		private bool m_IsNew;
        private PersistentObject m_Parent;
        private int m_Timestamp     = 0;
        /// <summary>
        /// Shared by Read, Write, UpdateField and Delete. It allows up to three recursive retries,
        /// four attempts in all, and is reset to 0 on success or on the final failure.
        /// </summary>
        private int m_RetriesCount  = 0;

        
		#endregion

        #region Accessors

        public string TableName
        {
            get { return m_TableName; }
            set { m_TableName = value; }
        }

        /// <summary>
        /// Column lookup by name lowercases the key, so "RecordDeleted" and "recorddeleted" find
        /// the same column. An unknown name throws ArgumentNullException with the name as the
        /// parameter name.
        /// </summary>
        public Column this[object key]
        {
            get
            {
                Column column = m_Columns[key.ToString().ToLower()];
                if (column != null)
                    return column;
                else
                    throw new ArgumentNullException( 
                        key.ToString(),
                        "Column <" + key + "> does not exist in table <" + m_TableName + ">!"); 
            }
            set
            {
                m_Columns[key.ToString().ToLower()] = value;
            }
        }

        public Columns Columns
        {
            get { return m_Columns; }
        }

        /// <summary>
        /// Unsubscribes from the old columns before swapping, so edits to them no longer mark this
        /// object dirty, then subscribes to the new set.
        /// </summary>
        internal void SetColumns(Columns columns)
        {            
            foreach(Column value in m_Columns)
                value.ValueChanged -= new EventHandler(this.value_ValueChanged);

            m_Columns = columns;

            foreach (Column value in m_Columns)
                value.ValueChanged += new EventHandler(this.value_ValueChanged);
        }

        #endregion

        #region "Add"
        public void Add(Column value)
        {
            value.ValueChanged += new EventHandler(this.value_ValueChanged);
            m_Columns.Add(value);
        }

	#endregion

	#region CallBack functions

	/// <summary>
	/// Only ever sets the dirty flag. Clearing it happens in Read, Write, LoadFromDataRow,
	/// SaveToDataRow or the IsDirty setter.
	/// </summary>
	private void value_ValueChanged(object sender, EventArgs e)
	{		
		if (! m_IsDirty)
		    m_IsDirty = true;
	}

	#endregion
        
        #region Database operations

        /// <summary>
        /// Rereads only objects with a positive ID; new objects have no row to reload.
        /// </summary>
        public virtual void Reload()
        {
            if (m_ID > 0)
                Read(this.m_ID);
        }

        /// <summary>
        /// Loads the row with the given identity value into the columns, first trying Engine's
        /// cache. A cache hit returns true with no query and marks the object stored and clean.
        /// </summary>
        public virtual bool Read(int iID)
        {
            bool isInCache = Engine.GetObjectFromCache(this, iID);
            if(isInCache)
            {
                m_ID = iID;
                m_IsNew = false;
                m_IsDirty = false;
                return true;
            }

            string sql = "SELECT ";
            try
            {
                // The SELECT list follows m_Columns order because values are copied back by
                // position. Timestamp columns are cast to int. For example, columns ID, Name and a
                // timestamp Ver give "SELECT ID,Name,CAST (Ver AS int) FROM T WHERE ID = 5".
                foreach (Column col in m_Columns)
                {
                    if (col.ColumnType == SqlDbType.Timestamp)
                        sql += "CAST (" + col.ColumnName + " AS int),";
                    else
                        sql += col.ColumnName + ",";
                }

                sql = sql.Substring(0, sql.Length - 1);
                sql += " FROM " + m_TableName;
                sql += " WHERE " + this[this.identityColumnName].ColumnName + " = " + iID;

                DataTable dtT = new DataTable();
                using (SqlDataAdapter sd = new SqlDataAdapter())
                {
                    if (string.IsNullOrEmpty(Engine.WebServiceAddrress))
                    {
                        sd.SelectCommand = new SqlCommand(sql, Engine.DBConnection);
                        if (Engine.TransactionInProgress) sd.SelectCommand.Transaction = Engine.Transaction;
                        sd.Fill(dtT);
                    }
                    else
                    {
                        try
                        {
                            dtT = Engine.WEBBO.GetData(Engine.WebConnectionName, Engine.Encryptor.Encrypt(sql)).Tables[0];
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("An error has occured while trying to read from database!", ex);
                        }
                    }

                    int i = 0;
                    foreach (Column value in m_Columns)
                    {
                        // An empty result is detected only while handling the first column; it
                        // throws, and the throw then goes through the retry logic below.
                        if (i == 0 && dtT.Rows.Count == 0)
                            throw new Exception("Could not read at ID = " + iID + " in " + m_TableName);
                        // Value and OriginalValue are set together, so a freshly read row shows no
                        // changes to Write's UPDATE path.
                        value.OriginalValue = value.Value = dtT.Rows[0][i];
                        i++;
                    }
                    m_RetriesCount = 0;
                    m_ID = iID;
                    m_IsNew = false;
                    m_IsDirty = false;

                    Engine.AddObjectToCache(this);

                    Engine.LogDBEngineActivity("Row with ID: " + iID + " in table: " + m_TableName + " was succesfully read");

                    return true;

                }
            }
            catch (Exception ex)
            {
                // Any failure, including a missing row, is retried up to three times with 200 ms
                // pauses. After the last retry the object is marked new and clean and the
                // exception is rethrown.
                if (m_RetriesCount < 3)
                {
                    Thread.Sleep(200);
                    m_RetriesCount++;
                    return Read(iID);
                }
                else
                {
                    m_RetriesCount = 0;
                    m_IsNew = true;
                    m_IsDirty = false;
                    throw ex;
                }
            }
            finally
            {
                Engine.CloseConnection();
            }
        }

        public virtual bool Write()
        {
            return Write(false);
        }

        /// <summary>
        /// Inserts when m_ID is 0, otherwise updates only changed columns. With writeAllFields, the
        /// insert also includes identity and RecordCreated columns, and the update sends every
        /// non-excluded column. Objects that are not dirty return true without opening a
        /// transaction.
        /// </summary>
        public virtual bool Write(bool writeAllFields)
        {
            string fields = string.Empty;
            if (!m_IsDirty)
            {
                Engine.LogDBEngineActivity("Row with ID: " + ID + " in table: " + m_TableName + " is not dirty, write skiped");
                Engine.CloseConnection();
                return true;
            }
            try
            {
                Engine.BeginTransaction();
            
                string param = string.Empty;
                if (m_ID == 0)
                {
                    string sqlInsert = "INSERT " + m_TableName + " (";
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        // This first pass builds the column-name list. The second loop applies the
                        // identical skip rule so that names and parameters line up one to one.
                        foreach(Column value in m_Columns)
                        {
                            if(value.ColumnType == SqlDbType.Timestamp | (value.Identity & !writeAllFields) | (value.ColumnName.ToLower() == "recordcreated" & !writeAllFields))
                                continue;
                            fields += value.ColumnName + ",";
                        }
                        sqlInsert += (fields.Substring(0, fields.Length - 1) + ") VALUES ("); fields = string.Empty;
                        foreach(Column value in m_Columns)
                        {
                            if(value.ColumnType == SqlDbType.Timestamp | (value.Identity & !writeAllFields) | (value.ColumnName.ToLower() == "recordcreated" & !writeAllFields)) 
                                continue;
                            param = "@" + value.ColumnName;
                            fields += param + ",";
                            object data = DBNull.Value;
                            // A DBNull value on a non-nullable column that has a default gets that
                            // default, parsed from the text of DefaultValue with parentheses
                            // stripped. For example, "((0))" on a Bit column gives false, "(5)" on
                            // an Int column gives 5, and anything containing getdate on a DateTime
                            // column gives the current time.
                            if (value.Value != System.DBNull.Value)
                                data = value.Value;
                            else if (value.Value == System.DBNull.Value & !value.AllowNull & (value.DefaultValue != System.DBNull.Value))
                            {
                                if (value.ColumnType == SqlDbType.DateTime)
                                {
                                    if (value.DefaultValue.ToString().ToLower().IndexOf("getdate") >= 0)
                                        data = System.DateTime.Now;
                                    else
                                        data = DateTime.Parse(value.DefaultValue.ToString());
                                }
                                else if (value.ColumnType == SqlDbType.Bit)
                                    data = (value.DefaultValue.ToString().Replace("(", string.Empty).Replace(")", string.Empty) == "0" ? 0 : 1) == 0 ? false : true;
                                else if (value.ColumnType == SqlDbType.Int)
                                    data = Int32.Parse(value.DefaultValue.ToString().Replace("(", string.Empty).Replace(")", string.Empty));
                                else if (value.ColumnType == SqlDbType.Decimal || value.ColumnType == System.Data.SqlDbType.Money)
                                    data = decimal.Parse(value.DefaultValue.ToString().Replace("(", string.Empty).Replace(")", string.Empty));
                                else
                                    data = value.DefaultValue;
                                // The substituted default is written back to the column, so the
                                // object matches what was inserted.
                                value.Value = data;
                            }
                            // OriginalValue is synced before the INSERT runs, so if the INSERT
                            // then fails, the columns already look unchanged.
                            value.OriginalValue = value.Value;
                            SqlParameter sp = new SqlParameter(param, value.ColumnType);
                            sp.Value = data;
                            cmd.Parameters.Add(sp);
                        }
                        
                        sqlInsert += (fields.Substring(0, fields.Length - 1) + ") ");

                        if (string.IsNullOrEmpty(Engine.WebServiceAddrress))
                        {
                            // SCOPE_IDENTITY() returns the new identity value in the same batch.
                            // Assigning it through the ID property also stores it in the "ID"
                            // column.
                            sqlInsert += "SELECT SCOPE_IDENTITY()";
                            cmd.CommandText = sqlInsert;
                            cmd.Connection = Engine.DBConnection;
                            if (Engine.Transaction != null)
                                cmd.Transaction = Engine.Transaction;

                            ID = Convert.ToInt32(cmd.ExecuteScalar());
                        }
                        else
                        {
                            try
                            {
                                sqlInsert += "SELECT SCOPE_IDENTITY()";
                                // On the web path, parameters travel as a one-row DataSet from
                                // GetDatasetParameters, and the value returned by SetData becomes
                                // the new ID.
                                ID = Engine.WEBBO.SetData(Engine.WebConnectionName, Engine.Encryptor.Encrypt(sqlInsert),
                                    GetDatasetParameters(cmd));
                            }
                            catch (Exception ex)
                            {
                                throw new Exception("An error has occured while trying to write to database!", ex);
                            }
                        }
                    }
                }
                else
                {
                    string sqlUpdate = "UPDATE " + m_TableName + " SET ";
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        foreach(Column value in m_Columns)
                        {
                            // RecordEdited is stamped with the current time on every update, so it
                            // is normally among the changed columns.
                            if (value.ColumnName.ToLower() == "recordedited")
                                value.Value = DateTime.Now;
                            // A column is sent when its string form differs from OriginalValue, or
                            // always when writeAllFields is set. Timestamp, identity and
                            // RecordCreated columns are never updated. OriginalValue is synced
                            // before the command runs.
                            if ((value.Value.ToString() != value.OriginalValue.ToString() || writeAllFields) &&
                                !(value.ColumnType == SqlDbType.Timestamp || 
                                    value.Identity || 
                                    value.ColumnName.ToLower() == "recordcreated"))
                            {
                                param = "@" + value.ColumnName;
                                fields += value.ColumnName + " = " + param + ",";
                                cmd.Parameters.AddWithValue(param, value.Value);
                                value.OriginalValue = value.Value;
                            }
                        }

                        if (fields.Length > 0)
                        {
                            sqlUpdate += fields.Substring(0, fields.Length - 1);
                            sqlUpdate += " WHERE " + this[this.identityColumnName].ColumnName + " = " + m_ID;

                            int rowsAffected = 0;
                            if (string.IsNullOrEmpty(Engine.WebServiceAddrress))
                            {
                                cmd.CommandText = sqlUpdate;
                                cmd.Connection = Engine.DBConnection;
                                if (Engine.Transaction != null)
                                    cmd.Transaction = Engine.Transaction;

                                rowsAffected = cmd.ExecuteNonQuery();
                            }
                            else
                            {
                                try
                                {
                                    rowsAffected = Engine.WEBBO.SetData(Engine.WebConnectionName, Engine.Encryptor.Encrypt(sqlUpdate),
                                        GetDatasetParameters(cmd));
                                }
                                catch (Exception ex)
                                {
                                    throw new Exception("An error has occured while trying to write to database!", ex);
                                }
                            }

                            // Zero affected rows means no row matched the identity value, so an
                            // exception is raised and goes through the retry logic.
                            if (rowsAffected == 0)
                                throw new Exception("Data was deleted or modified in meantime and cannot be updated!");
                        }
                    }
                }

                // Flags are cleared and the transaction committed even when no column changed and
                // no UPDATE was sent.
                m_IsNew = false;
                m_IsDirty = false;
                Engine.LogDBEngineActivity("Row with ID: " + ID + " in table: " + m_TableName + " was succesfully written");
                Engine.CommitTransaction ();
                Engine.ReplaceObjectInCache(this);

                m_RetriesCount = 0;
                return true;
            }
            catch (Exception ex)
            {
                // A retry rolls back and calls Write again with writeAllFields true for stored
                // rows. This is needed because the failed attempt already synced OriginalValue, so
                // change detection alone would find nothing to send. Flags are cleared only on
                // success, so the retry is not skipped as clean.
                if (m_RetriesCount < 3)
                {
                    Thread.Sleep(200);
                    m_RetriesCount++;
                    if (Engine.TransactionInProgress) Engine.RollbackTransaction();
                    return Write(this.m_ID == 0 ? false : true);
                }
                else
                {
                    m_RetriesCount = 0;
                    if (Engine.TransactionInProgress) Engine.RollbackTransaction();

                    // A truncation error under the nb-NO UI culture is replaced by a localized
                    // message; all other errors are rethrown unchanged.
                    if (ex.Message.Contains("String or binary data would be truncated") && System.Threading.Thread.CurrentThread.CurrentUICulture.Name == "nb-NO")
                        throw new Exception("Teksten du har skrevet inn har for mange tegn!");

                    throw ex;
                }                    
            }
            finally
            {                
                Engine.CloseConnection();
            }
        }

        /// <summary>
        /// Sends an UPDATE for the single named column, matched case-insensitively, and only if its
        /// value changed. Other changed columns, including the RecordEdited stamp, stay pending.
        /// The not-dirty check only logs and closes the connection, then the method continues.
        /// </summary>
        public virtual void UpdateField(string fieldName)
        {
            string fields = string.Empty;
            if (!m_IsDirty)
            {
                Engine.LogDBEngineActivity("Row with ID: " + ID + " in table: " + m_TableName + " is not dirty, write skiped");
                Engine.CloseConnection();
            }
            try
            {
                Engine.BeginTransaction();

                string param = string.Empty;
                
                string sqlUpdate = "UPDATE " + m_TableName + " SET ";
                using (SqlCommand cmd = new SqlCommand())
                {
                    foreach (Column value in m_Columns)
                    {
                        if (value.ColumnName.ToLower() == "recordedited")
                            value.Value = System.DateTime.Now;
                        // The inner test excludes every column whose name differs from fieldName,
                        // so at most that one column enters the SET list.
                        if (value.Value.ToString() != value.OriginalValue.ToString() &&
                            !(value.ColumnType == SqlDbType.Timestamp ||
                                value.Identity || 
                                value.ColumnName.ToLower() != fieldName.ToLower()))
                        {
                            param = "@" + value.ColumnName;
                            fields += value.ColumnName + " = " + param + ",";
                            cmd.Parameters.AddWithValue(param, value.Value);
                            value.OriginalValue = value.Value;
                        }
                    }

                    if (fields.Length > 0)
                    {
                        sqlUpdate += fields.Substring(0, fields.Length - 1);
                        sqlUpdate += " WHERE " + this[this.identityColumnName].ColumnName + " = " + m_ID;

                        int rowsAffected = 0;
                        if (string.IsNullOrEmpty(Engine.WebServiceAddrress))
                        {
                            cmd.CommandText = sqlUpdate;
                            cmd.Connection = Engine.DBConnection;
                            if (Engine.Transaction != null)
                                cmd.Transaction = Engine.Transaction;

                            rowsAffected = cmd.ExecuteNonQuery();
                        }
                        else
                        {
                            try
                            {
                                rowsAffected = Engine.WEBBO.SetData(Engine.WebConnectionName, Engine.Encryptor.Encrypt(sqlUpdate),
                                    GetDatasetParameters(cmd));
                            }
                            catch (Exception ex)
                            {
                                throw new Exception("An error has occured while trying to write to database!", ex);
                            }
                        }

                        if (rowsAffected == 0)
                            throw new Exception("Data was deleted or modified in meantime and cannot be updated!");
                    }
                }

                m_IsNew = false;
                m_IsDirty = false;
                // The object stays dirty when any other column except RecordEdited still differs
                // from its OriginalValue.
                foreach (Column value in m_Columns)
                    if (value.ColumnName.ToLower() != "recordedited" && value.Value.ToString() != value.OriginalValue.ToString())
                        m_IsDirty = true;
                Engine.LogDBEngineActivity("Row with ID: " + ID + " in table: " + m_TableName + " was succesfully written");
                Engine.CommitTransaction();
                Engine.ReplaceObjectInCache(this);

                m_RetriesCount = 0;
            }
            catch (Exception ex)
            {
                if (m_RetriesCount < 3)
                {
                    Thread.Sleep(200);
                    m_RetriesCount++;
                    if (Engine.TransactionInProgress) Engine.RollbackTransaction();
                    // A failure is retried through the full Write, which for a stored row sends
                    // all columns rather than just the named field.
                    Write(this.m_ID == 0 ? false : true);
                }
                else
                {
                    m_RetriesCount = 0;
                    if (Engine.TransactionInProgress) Engine.RollbackTransaction();
                    throw ex;
                }
            }
            finally
            {
                Engine.CloseConnection();
            }
        }

        /// <summary>
        /// Clears RecordDeleted and writes the row. It returns true whatever Write returns.
        /// </summary>
        public virtual bool UnDelete()
        {
            this["RecordDeleted"].Value = false;
            this.Write();
            return true;
        }

        public virtual bool Delete()
        {
            return Delete(false);
        }

        /// <summary>
        /// With deleteFromDatabase, runs a DELETE keyed on the identity column's current value; a
        /// DBNull identity throws before any SQL is built. Without it, sets RecordDeleted to true
        /// and writes, which requires the table to have that column.
        /// </summary>
        public virtual bool Delete(bool deleteFromDatabase)
        {
            if (deleteFromDatabase)
            {
                try
                {
                    Engine.BeginTransaction ();

                    if (this[this.identityColumnName].Value == DBNull.Value)
                        throw (new Exception("Could not delete object with undefined ID!"));

                    string sql = "DELETE " + m_TableName + " WHERE " + this[this.identityColumnName].ColumnName + " = " + this[this.identityColumnName].Value;
                    if (string.IsNullOrEmpty(Engine.WebServiceAddrress))
                    {
                        SqlCommand cmd = new SqlCommand(sql, Engine.DBConnection);
                        if (Engine.Transaction != null)
                            cmd.Transaction = Engine.Transaction;

                        // Only the direct path commits here, right after the DELETE executes.
                        cmd.ExecuteScalar();
                        Engine.CommitTransaction();

                        m_RetriesCount = 0;
                    }
                    else
                    {
                        try
                        {
                            Engine.WEBBO.SetData(Engine.WebConnectionName, Engine.Encryptor.Encrypt(sql), new DataSet());
                            m_RetriesCount = 0;
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("An error has occured while trying to write to database!", ex);
                        }
                    }

                    return true;
                }
                catch (Exception ex)
                {
                    // Uses the same three-retry pattern as Write, rolling back an open transaction
                    // before each retry and before the final rethrow.
                    if (m_RetriesCount < 3)
                    {
                        Thread.Sleep(200);
                        m_RetriesCount++;
                        if (Engine.TransactionInProgress) Engine.RollbackTransaction();
                        return Delete(deleteFromDatabase);
                    }
                    else
                    {
                        m_RetriesCount = 0;
                        if (Engine.TransactionInProgress) Engine.RollbackTransaction();
                        throw ex;
                    }
                }
                finally
                {
                    Engine.CloseConnection();
                }
            }
            else
            {
                this["RecordDeleted"].Value = true;
                this.Write();
                return true;
            }
        }
        #endregion

        #region "Properties"

        /// <summary>
        /// The setter updates both the field and the "ID" column, so the column value and m_ID
        /// agree after an insert.
        /// </summary>
        public int ID
		{
			get { return m_ID; }
			set 
			{ 
				m_ID = value;
                this["ID"].Value = value;
            }
		}

		public bool IsDirty
		{
			get { return m_IsDirty; }
			// Clearing the flag on an object with a positive ID also marks it as not new. Setting
			// it to true leaves IsNew unchanged.
			set 
            { 
                m_IsDirty = value;
                if (!m_IsDirty & m_ID > 0)
                    m_IsNew = false;
            }
		}

		public bool IsNew
		{
			get { return m_IsNew; }
		}

        /// <summary>
        /// Relies on a RecordDeleted column; the column indexer throws if the table has none. The
        /// same holds for RecordEdited and RecordCreated below.
        /// </summary>
        public bool IsDeleted
        {
            get { return this["RecordDeleted"].ValueAsBoolean(); }
            set { this["RecordDeleted"].Value = value; }
        }

        public DateTime RecordEdited
        {
            get { return this["RecordEdited"].ValueAsDate(); }
            set { this["RecordEdited"].Value = value; }
        }

        public DateTime RecordCreated
        {
            get { return this["RecordCreated"].ValueAsDate(); }
            set { this["RecordCreated"].Value = value; }
        }

        public virtual PersistentObject Parent
        {
            get { return m_Parent; }
            set { m_Parent = value; }
        }

        #endregion "Properties"

        #region Helper functions

        /// <summary>
        /// Copies each column by name from the row into both Value and OriginalValue, then takes
        /// m_ID from the identity column. A DBNull identity makes Convert.ToInt32 throw.
        /// </summary>
        public void LoadFromDataRow(DataRow row)
        {
            foreach (Column value in m_Columns)
            {
                value.OriginalValue = value.Value = row[value.ColumnName];
            }
            m_ID = Convert.ToInt32(row[this.identityColumnName]);
            m_IsDirty = false;
            m_IsNew = false;
        }

        /// <summary>
        /// Copies values into the row and marks the object clean without touching OriginalValue. A
        /// later Write is skipped unless a column changes again.
        /// </summary>
        public void SaveToDataRow(DataRow row)
        {
            foreach (Column value in m_Columns)
            {
                row[value.ColumnName] = value.Value;
            }
            m_IsDirty = false;
            m_IsNew = false;
        }

        /// <summary>
        /// Maps parameter types to .NET types for the web-path parameter table. Float maps to
        /// Decimal, and any type not listed throws, so a web write with such a parameter fails.
        /// </summary>
        private Type TypeFromSqlDbType(SqlDbType type)
        {
            Type retVal;
            switch (type)
            {
                case SqlDbType.Bit:
                    retVal = Type.GetType("System.Boolean");
                    break;
                case SqlDbType.DateTime:
                    retVal = Type.GetType("System.DateTime");
                    break;
                case SqlDbType.Decimal:
                case SqlDbType.Money:
                case SqlDbType.Float:
                    retVal = Type.GetType("System.Decimal");
                    break;
                case SqlDbType.Int:
                    retVal = Type.GetType("System.Int32");
                    break;
                case SqlDbType.NVarChar:
                case SqlDbType.Text:
                    retVal = Type.GetType("System.String");
                    break;
                case SqlDbType.Timestamp:
                    retVal = Type.GetType("System.Byte[]");
                    break;
                case SqlDbType.UniqueIdentifier:
                    retVal = Type.GetType("System.Guid");
                    break;
                default:
                    throw new Exception("Wrong data type: " + type);
            }

            return retVal;
        }

        /// <summary>
        /// Builds a text diff of the columns whose value differs from OriginalValue, one padded
        /// line per column between separator lines, or an empty string when nothing changed.
        /// Decimal, Money and Int are compared numerically with DBNull counted as 0, so a null-to-0
        /// change is not listed; other types are compared as strings.
        /// </summary>
        private string GetChangesList()
        {
            string retVal = string.Empty;
            foreach (Column value in Columns)
            {
                if (value.ColumnType == SqlDbType.Timestamp) continue;
                // In the AppSettings table, any column whose string value starts with "SS_" makes
                // the whole result empty.
                if (m_TableName == "AppSettings" && value.ValueAsString().StartsWith("SS_")) return string.Empty;
                if (value.ColumnType == SqlDbType.Decimal || value.ColumnType == System.Data.SqlDbType.Money)
                {
                    if ((value.OriginalValue == System.DBNull.Value ? 0 : Convert.ToDecimal(value.OriginalValue)) != value.ValueAsDecimal())
                        retVal += 
                            value.ColumnName.PadRight(30) + "Original: " + (value.OriginalValue == System.DBNull.Value ? 0 : Convert.ToDecimal(value.OriginalValue)).ToString() + 
                                "\tCurrent: " + value.ValueAsDecimal().ToString() + "\r\n";
                }
                else if (value.ColumnType == SqlDbType.Int)
                {
                    if ((value.OriginalValue == System.DBNull.Value ? 0 : Convert.ToInt32(value.OriginalValue)) != value.ValueAsInt32())
                        retVal += 
                            value.ColumnName.PadRight(30) + "Original: " + (value.OriginalValue == System.DBNull.Value ? 0 : Convert.ToInt32(value.OriginalValue)).ToString() + 
                                "\tCurrent: " + value.ValueAsInt32().ToString() + "\r\n";
                }
                else if (value.ColumnType != SqlDbType.Decimal && value.ColumnType != System.Data.SqlDbType.Money && value.ColumnType != SqlDbType.Int)
                {
                    if(value.OriginalValue.ToString() != value.ValueAsString())
                        retVal += 
                            value.ColumnName.PadRight(30) + "Original: " + value.OriginalValue.ToString() + "\tCurrent: " + value.ValueAsString() + "\r\n";
                }
            }

            if (string.IsNullOrEmpty(retVal))
                return string.Empty;
            else
                return "Table: " + m_TableName + "\tID: " + ID.ToString() + "\r\n==========================================================\r\n" + retVal + "==========================================================\r\n";
        }

        /// <summary>
        /// Packs command parameters into one DataTable row. Each column is named after its
        /// parameter, including the "@", and typed through TypeFromSqlDbType. For update commands
        /// the SqlDbType is the one AddWithValue inferred from the value.
        /// </summary>
        private DataSet GetDatasetParameters(SqlCommand command)
        {
            DataTable dtParameters = new DataTable("Parameters");
            foreach (SqlParameter parameter in command.Parameters)
                dtParameters.Columns.Add(parameter.ParameterName, TypeFromSqlDbType(parameter.SqlDbType));
            DataRow row = dtParameters.NewRow();
            foreach (DataColumn column in dtParameters.Columns)
                row[column] = command.Parameters[column.ColumnName].Value;
            dtParameters.Rows.Add(row);
            DataSet dataset = new DataSet("ParameterSet");
            dataset.Tables.Add(dtParameters);

            return dataset;
        }

		#endregion Helper functions

        #region IComparable Members

        /// <summary>
        /// Orders by ID in descending order: it returns 1 when the other object's ID is larger. For
        /// example, this ID 3 against another ID 5 gives 1, so the object with ID 5 sorts first. A
        /// non-PersistentObject argument throws InvalidCastException.
        /// </summary>
        public int CompareTo(object obj)
        {
            PersistentObject toBeComparedObject = (PersistentObject) obj;
            
            if (((PersistentObject) obj).ID > m_ID)
                return 1;
            else if (((PersistentObject) obj).ID < m_ID)
                return -1;
            else
                return 0;
        }

        #endregion
    }
}
