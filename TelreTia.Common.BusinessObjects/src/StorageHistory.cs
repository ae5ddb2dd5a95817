/*
 * Persists one StorageHistory row describing a stock movement for a storage: the movement type and
 * related ID, date, amounts in and out, incoming price, remarks and the user involved. RefNo is
 * numbered per storage through DBAccess.GetNextRefNo while the row is new, and the Storage and
 * User properties load their records on first access and cache them.
 */
using System;

using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects
{
    public class StorageHistory : PersistentObject
    {
        /// <summary>
        /// Caches for the User and Storage properties, filled on first get.
        /// </summary>
        private User m_User;
        private Storage m_Storage;

        #region Class Globals

        // Private globals for private properties...
        private const string m_TableName = "StorageHistory";

        private const string m_RefNo_ColumnName			        = "RefNo";
        private const string m_StorageID_ColumnName		        = "StorageID";
        private const string m_RelatedID_ColumnName		        = "RelatedID";
        private const string m_DocumentType_ColumnName	        = "DocumentType";
        private const string m_DocumentDate_ColumnName	        = "DocumentDate";
        private const string m_AmountIn_ColumnName		        = "AmountIn";
        private const string m_AmountOut_ColumnName		        = "AmountOut";
        private const string m_UserID_ColumnName		        = "UserID";
        private const string m_Remarks_ColumnName		        = "Remarks";
        private const string m_PriceIn_ColumnName    		    = "PriceIn";

        #endregion

        #region Constructors And Overrides

        public StorageHistory() : base(m_TableName)
		{
		}

        #endregion

        #region Public Properties

        /// <summary>
        /// While the row is new, every get asks DBAccess.GetNextRefNo for a fresh number for this
        /// table and storage and stores it, so Storage should be set before RefNo is read; once
        /// saved, the stored number is returned as is.
        /// </summary>
        public int RefNo
		{
            get
            {
                if (IsNew)
                {
                    // Saves and restores IsDirty, so merely reading RefNo does not change the
                    // object's dirty state.
                    bool wasDirty = IsDirty;
                    this[m_RefNo_ColumnName].Value = DBAccess.GetNextRefNo(m_TableName, Storage);
                    IsDirty = wasDirty;
                }
                return this[m_RefNo_ColumnName].ValueAsInt32();
            }
            // On a new row, a value set here is overwritten by the next get.
            set
            {
                this[m_RefNo_ColumnName].Value = value;
            }
        }
        
        /// <summary>
        /// Read from StorageID once while the cached Storage is new and the ID is above 0; null
        /// assigns DBNull to StorageID.
        /// </summary>
        public Storage Storage
        {
            get
            {
                if (m_Storage == null) m_Storage = new Storage();
                if (m_Storage.IsNew && this[m_StorageID_ColumnName].ValueAsInt32() > 0)
                {
                    m_Storage.Read(this[m_StorageID_ColumnName].ValueAsInt32());
                }
                return m_Storage;
            }
            set
            {
                if (value == null)
                {
                    m_Storage = new Storage();
                    this[m_StorageID_ColumnName].Value = System.DBNull.Value;
                }
                else
                {
                    m_Storage = value;
                    this[m_StorageID_ColumnName].Value = m_Storage.ID; 
                }
            }
        }
        
        /// <summary>
        /// Plain integer column; no related object is loaded from it.
        /// </summary>
        public int RelatedID
		{
            get
            {
                return this[m_RelatedID_ColumnName].ValueAsInt32();
            }
            set
            {
                this[m_RelatedID_ColumnName].Value = value;
            }
        }

        /// <summary>
        /// The getter casts the stored integer back to MovementType; an integer with no matching
        /// member is still returned as is.
        /// </summary>
        public MovementType DocumentType
        {
            get
            {
                return (MovementType)this[m_DocumentType_ColumnName].ValueAsInt32();
            }
            set
            {
                this[m_DocumentType_ColumnName].Value = value;
            }
        }
        
        public DateTime DocumentDate
		{
            get
            {
                return this[m_DocumentDate_ColumnName].ValueAsDate();
            }
            set
            {
                this[m_DocumentDate_ColumnName].Value = value;
            }
        }
        
        /// <summary>
        /// AmountIn and AmountOut are separate decimal columns rather than one signed value.
        /// </summary>
        public decimal AmountIn
		{
            get
            {
                return this[m_AmountIn_ColumnName].ValueAsDecimal();
            }
            set
            {
                this[m_AmountIn_ColumnName].Value = value;
            }
        }
        
        public decimal AmountOut
		{
            get
            {
                return this[m_AmountOut_ColumnName].ValueAsDecimal();
            }
            set
            {
                this[m_AmountOut_ColumnName].Value = value;
            }
        }
        
        public string Remarks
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

        public decimal PriceIn
        {
            get
            {
                return this[m_PriceIn_ColumnName].ValueAsDecimal();
            }
            set
            {
                this[m_PriceIn_ColumnName].Value = value;
            }
        }

        /// <summary>
        /// Loaded from UserID on first get while the cached User is new and the ID is above 0; null
        /// sets UserID to DBNull.
        /// </summary>
        public User User
        {
            get
            {
                if (m_User == null) m_User = new User();
                if (m_User.IsNew && this[m_UserID_ColumnName].ValueAsInt32() > 0)
                {
                    m_User.Read(this[m_UserID_ColumnName].ValueAsInt32());
                }
                return m_User;
            }
            set
            {
                if (value == null)
                {
                    m_User = new User();
                    this[m_UserID_ColumnName].Value = System.DBNull.Value;
                }
                else
                {
                    m_User = value;
                    this[m_UserID_ColumnName].Value = m_User.ID;
                }
            }
        }

        #endregion
    }
}
