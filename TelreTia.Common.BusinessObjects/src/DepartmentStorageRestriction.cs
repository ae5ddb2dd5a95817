/*
 * Persists one DepartmentStorageRestrictions row that pairs a department with a storage through
 * their ID columns. Both related objects are loaded on first access and cached, and ToString
 * displays the department's name.
 */
using System;

using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects
{
    public class DepartmentStorageRestriction : PersistentObject
    {
        #region Class Globals

        // Private globals for private properties...
        private const string m_TableName = "DepartmentStorageRestrictions";

        private const string m_DepartmentID_ColumnName = "DepartmentID";
        private const string m_StorageID_ColumnName = "StorageID";

        // Private objects foreign keys...
        private Department m_Department;
        private Storage m_Storage;

        #endregion

        #region Constructors And Overrides

        public DepartmentStorageRestriction()
            : base(m_TableName)
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The getter creates an empty Department and reads it from DepartmentID only while it is
        /// new and the ID is above 0; later gets reuse the cached object.
        /// </summary>
        public Department Department
        {
            get
            {
                if (m_Department == null) m_Department = new Department();

                if (m_Department.IsNew && this[m_DepartmentID_ColumnName].ValueAsInt32() > 0)
                {
                    m_Department.Read(this[m_DepartmentID_ColumnName].ValueAsInt32());
                }

                return m_Department;
            }
            set
            {
                // Null clears the link: DepartmentID becomes DBNull and the cache holds a fresh,
                // empty Department.
                if (value == null)
                {
                    m_Department = new Department();
                    this[m_DepartmentID_ColumnName].Value = System.DBNull.Value;
                }
                else
                {
                    m_Department = value;
                    this[m_DepartmentID_ColumnName].Value = m_Department.ID;
                }
            }
        }

        /// <summary>
        /// Uses the same lazy load and cache as Department, keyed on StorageID; null sets StorageID
        /// to DBNull.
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

        #endregion

        /// <summary>
        /// Returns an empty string for an unsaved row; otherwise reads the Department property,
        /// which may load the department from the database.
        /// </summary>
        public override string ToString()
        {
            return this.IsNew ? string.Empty : this.Department.Name;
        }
    }
}
