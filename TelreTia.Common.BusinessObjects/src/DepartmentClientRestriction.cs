/*
 * Links a department to a client through a row of the DepartmentClientRestrictions table. Both are
 * held as objects behind their ID columns. Each getter creates an empty object on first use and
 * reads the row only while that object is new and the stored ID is positive. Each setter stores
 * the object's ID, or DBNull for null.
 */
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects {
    public class DepartmentClientRestriction: PersistentObject {
        #region Private Variables

        private const string m_TableName = "DepartmentClientRestrictions";
        private const string m_DepartmentID_ColumnName = "DepartmentID";
        private const string m_ClientID_ColumnName = "ClientID";

        private Department m_Department;
        private Client m_Client;

        #endregion

        #region Construction

        public DepartmentClientRestriction() : base(m_TableName) {

        }

        #endregion

        #region Properties
        public Department Department {
            get {
                if(m_Department == null) m_Department = new Department();
                if(m_Department.IsNew && this[m_DepartmentID_ColumnName].ValueAsInt32() > 0) {
                    m_Department.Read(this[m_DepartmentID_ColumnName].ValueAsInt32());
                }
                return m_Department;
            }
            set {
                if(value == null) {
                    m_Department = new Department();
                    this[m_DepartmentID_ColumnName].Value = System.DBNull.Value;
                } else {
                    m_Department = value;
                    this[m_DepartmentID_ColumnName].Value = m_Department.ID;
                }
            }
        }

        /// <summary>
        /// Once a client is loaded, this getter no longer reads, so a later change to ClientID
        /// through the indexer is not reflected here.
        /// </summary>
        public Client Client {
            get {
                if(m_Client == null) m_Client = new Client();
                if(m_Client.IsNew && this[m_ClientID_ColumnName].ValueAsInt32() > 0) {
                    m_Client.Read(this[m_ClientID_ColumnName].ValueAsInt32());
                }
                return m_Client;
            }
            set {
                if(value == null) {
                    m_Client = new Client();
                    this[m_ClientID_ColumnName].Value = System.DBNull.Value;
                } else {
                    m_Client = value;
                    this[m_ClientID_ColumnName].Value = m_Client.ID;
                }
            }
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Gives an empty string for an unsaved row. Otherwise it gives the department's Name,
        /// which may trigger the department read.
        /// </summary>
        public override string ToString() {
            return IsNew ? string.Empty : Department.Name;
        }
        #endregion
    }
}
