/*
 * Company maps a row of Companies: name, location, description, three iW8 integer settings and a
 * display colour. RefNo is filled lazily through DBAccess with no company argument, and the colour
 * is stored as a packed ARGB integer. GetDepartments queries the company's non-deleted departments
 * and can limit them to those that one user has permissions for.
 */
using TelreTia.Common.DBEngine;
using System.Drawing;

namespace TelreTia.Common.BusinessObjects
{
    public class Company:PersistentObject
    {
        private const string m_TableName = "Companies";
        private const string m_Name_ColumnName = "Name";
        private const string m_RefNo_ColumnName = "RefNo";
        private const string m_Location_ColumnName = "Location";
        private const string m_Description_ColumnName = "Description";
        private const string m_iW8_CompanyId_ColumnName = "iW8_CompanyId";
        private const string m_iW8_LocationId_ColumnName = "iW8_LocationId";
        private const string m_iW8_SyncInterval_ColumnName = "iW8_SyncInterval";
        private const string m_RGB_ColumnName = "RGB";

        public Company() :
            base(m_TableName)
        {
        }

        public string Name
        {
            get { return this[m_Name_ColumnName].ValueAsString(); }
            set { this[m_Name_ColumnName].Value = value; }
        }
        /// <summary>
        /// While the record is new and has no number, a read takes the next number from DBAccess. IsDirty is then
        /// cleared, so reading the number alone does not mark the record as changed.
        /// </summary>
        public int RefNo
        {
            get
            {
                if (this.IsNew && this[m_RefNo_ColumnName].ValueAsInt32() <= 0)
                {
                    bool wasDirty = this.IsDirty;
                    this[m_RefNo_ColumnName].Value = DBAccess.GetNextRefNo(m_TableName, null);
                    this.IsDirty = wasDirty;
                }
                return this[m_RefNo_ColumnName].ValueAsInt32();
            }
            set { this[m_RefNo_ColumnName].Value = value; }
        }
        public string Location
        {
            get { return this[m_Location_ColumnName].ValueAsString(); }
            set { this[m_Location_ColumnName].Value = value; }
        }
        public string Description
        {
            get { return this[m_Description_ColumnName].ValueAsString(); }
            set { this[m_Description_ColumnName].Value = value; }
        }
        /// <summary>
        /// The three iW8 values are plain integers, and nothing here checks their range.
        /// </summary>
        public int iW8_CompanyId
        {
            get { return this[m_iW8_CompanyId_ColumnName].ValueAsInt32(); }
            set { this[m_iW8_CompanyId_ColumnName].Value = value; }
        }
        public int iW8_LocationId
        {
            get { return this[m_iW8_LocationId_ColumnName].ValueAsInt32(); }
            set { this[m_iW8_LocationId_ColumnName].Value = value; }
        }
        public int iW8_SyncInterval
        {
            get { return this[m_iW8_SyncInterval_ColumnName].ValueAsInt32(); }
            set { this[m_iW8_SyncInterval_ColumnName].Value = value; }
        }
        public Color RGB
        {
            // The column holds the 32-bit value from Color.ToArgb, alpha included; for example,
            // Color.Red is stored as -65536 (0xFFFF0000). A stored 0 reads back as fully
            // transparent black.
            get { return Color.FromArgb(this[m_RGB_ColumnName].ValueAsInt32()); }
            set { this[m_RGB_ColumnName].Value = value.ToArgb(); }
        }

        public GenericCollection GetDepartments(User user)
        {
            GenericCollection departments = new GenericCollection("Departments");
            departments.Criteria = "RecordDeleted = 0 AND CompanyID = " + this.ID.ToString();

            // A null user returns every non-deleted department of the company. Otherwise only the
            // departments whose ID appears in ProfilePermissions for that user's ID are kept.
            if(user!=null)
                departments.Criteria = departments.Criteria + 
                    " AND ID IN (SELECT DepartmentID FROM ProfilePermissions WHERE UserID = " + user.ID.ToString() + ")";

            // The query runs here, and each call builds a new collection with nothing cached, so a
            // caller that needs fresh data simply calls again.
            departments.ReadCollection();
            return departments;
        }
        public override string ToString()
        {
            // A new company prints as an empty string, and a saved one prints by Name.
            return this.IsNew ? string.Empty : this.Name;
        }
    }
}
