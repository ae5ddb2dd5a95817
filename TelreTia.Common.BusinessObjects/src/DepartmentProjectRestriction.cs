/*
 * Represents one department-to-project link stored in a row of its table. The Department and
 * Project properties each cache a business object: the getter reads the record by the stored ID
 * while the cached object is still new, and the setter writes the object's ID into the column, or
 * DBNull for null. Remarks is read and written straight through the column indexer.
 */
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects {
    /// <summary>
    /// Links one department to one project, with remarks. Unchecking a restriction soft-deletes the
    /// row (IsDeleted) and keeps its remarks.
    /// </summary>
    public class DepartmentProjectRestriction: PersistentObject {
        #region Private Variables

        private const string m_TableName = "DepartmentProjectRestrictions";
        private const string m_DepartmentID_ColumnName = "DepartmentID";
        private const string m_ProjectID_ColumnName = "ProjectID";
        private const string m_Remarks_ColumnName = "Remarks";

        private Department m_Department;
        private Project m_Project;

        #endregion

        #region Construction

        public DepartmentProjectRestriction() : base(m_TableName) {

        }

        #endregion

        #region Properties
        /// <summary>
        /// Reads the department from the DepartmentID column when the cached object is still new
        /// and the ID is positive, so 0 or DBNull leaves an empty Department. Once the cached
        /// object has been read, it is returned as it is on every later get.
        /// </summary>
        public Department Department {
            get {
                if(m_Department == null) m_Department = new Department();
                if(m_Department.IsNew && this[m_DepartmentID_ColumnName].ValueAsInt32() > 0) {
                    m_Department.Read(this[m_DepartmentID_ColumnName].ValueAsInt32());
                }
                return m_Department;
            }
            set {
                // Null stores a fresh Department rather than null, so the getter never returns
                // null, and it clears the ID column.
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
        /// Follows the same lazy-read rule as Department, using the ProjectID column.
        /// </summary>
        public Project Project {
            get {
                if(m_Project == null) m_Project = new Project();
                if(m_Project.IsNew && this[m_ProjectID_ColumnName].ValueAsInt32() > 0) {
                    m_Project.Read(this[m_ProjectID_ColumnName].ValueAsInt32());
                }
                return m_Project;
            }
            set {
                if(value == null) {
                    m_Project = new Project();
                    this[m_ProjectID_ColumnName].Value = System.DBNull.Value;
                } else {
                    m_Project = value;
                    this[m_ProjectID_ColumnName].Value = m_Project.ID;
                }
            }
        }

        public string Remarks {
            get { return this[m_Remarks_ColumnName].ValueAsString(); }
            set { this[m_Remarks_ColumnName].Value = value; }
        }
        #endregion

        #region Overrides

        /// <summary>
        /// An unsaved restriction shows as an empty string; a saved one shows its department's
        /// name, which may read the department on first use.
        /// </summary>
        public override string ToString() {
            return IsNew ? string.Empty : Department.Name;
        }
        #endregion
    }
}
