/*
 * Maps rows of the CustomFields table to objects through the PersistentObject column indexer and
 * lists the renamed fields of the current department. AllFields loads the rows whose DepartmentID
 * matches BOLibrary.CurrentDepartment. CustomFields reads each of those rows into its own
 * CustomField and drops the ones still carrying a default name. CustomFieldIndex finds this
 * field's Name in that filtered list. CustomType turns the stored Type text into a
 * CustomFieldType.
 */
using System;
using System.Collections.Generic;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects {
    public class CustomField: PersistentObject {
        #region Private Variables

        // Table
        private const string m_TableName = "CustomFields";

        // Columns
        private const string m_RefNo_ColumnName = "RefNo";
        private const string m_Name_ColumnName = "Name";
        private const string m_Type_ColumnName = "Type";
        private const string m_DepartmentID_ColumnName = "DepartmentID";
        private const string m_Value_ColumnName = "Value";
        
        // Object Variables
        private Department m_department;

        /// <summary>
        /// Placeholder names that CustomFields leaves out. List.Contains compares exactly, so
        /// "Custom 3" is dropped while "custom 3" is kept.
        /// </summary>
        public static List<string> DefaultNames = new List<string> {
            "Custom 1" , "Custom 2", "Custom 3", "Custom 4", "Custom 5"
        };

        #endregion

        #region Construction

        public CustomField(): base(m_TableName) {}

        /// <summary>
        /// The current department's numeric ID is appended to the criteria, so ID 4 gives
        /// "DepartmentID = 4". Each call runs a new query.
        /// </summary>
        public static GenericCollection AllFields() {
            GenericCollection list = new GenericCollection(m_TableName);

            list.Criteria = "DepartmentID = " + BOLibrary.CurrentDepartment.ID.ToString();
            list.ReadCollection(true);

            return list;
        }

        /// <summary>
        /// Each row of AllFields is read again by ID into a fresh CustomField, one database read
        /// per row, so that Name is available. With fields "Custom 1", "Grade" and "Custom 2", only
        /// "Grade" is returned. A department with no fields gives an empty list.
        /// </summary>
        public static  List<CustomField> CustomFields() {
            GenericCollection list = AllFields();

            List<CustomField> customFields = new List<CustomField>();
            List<string> names = DefaultNames;

            foreach(PersistentObject p in list){
                CustomField cf = new CustomField();
                cf.Read(p.ID);

                if(!names.Contains(cf.Name)) customFields.Add(cf);
            }

            return customFields;
        }
        #endregion

        #region Properties

        public int RefNo {
            get {
                // While the object is new and has no number, a read of RefNo fetches a number from
                // DBAccess.GetNextRefNo and then restores IsDirty. Looking at the number alone
                // therefore does not mark the object changed.
                if(IsNew && this[m_RefNo_ColumnName].ValueAsInt32() <= 0) {
                    bool wasDirty = IsDirty;
                    this[m_RefNo_ColumnName].Value = DBAccess.GetNextRefNo(m_TableName, BOLibrary.CurrentCompany);
                    IsDirty = wasDirty;
                }

                return this[m_RefNo_ColumnName].ValueAsInt32();
            }
            set {
                this[m_RefNo_ColumnName].Value = value;
            }
        }
        public string Name {
            get {
                return this[m_Name_ColumnName].ValueAsString();
            }
            set {
                this[m_Name_ColumnName].Value = value;
            }
        }
        public string Value {
            get {
                return this[m_Value_ColumnName].ValueAsString();
            }
            set {
                this[m_Value_ColumnName].Value = value;
            }
        }
        public string Type {
            get {
                return this[m_Type_ColumnName].ValueAsString();
            }
            set {
                this[m_Type_ColumnName].Value = value;
            }
        }

        /// <summary>
        /// An empty Department is created on first use. It is read from DepartmentID only while
        /// that cached object is still new and the ID is positive. Once loaded, the same object is
        /// returned, so later changes to the column alone do not reload it.
        /// </summary>
        public Department Department {
            get {
                if(m_department == null) m_department = new Department();

                if(m_department.IsNew && this[m_DepartmentID_ColumnName].ValueAsInt32() > 0) m_department.Read(this[m_DepartmentID_ColumnName].ValueAsInt32());
                return m_department;
            }
            set {
                if(value == null) {
                    m_department = new Department();
                    this[m_DepartmentID_ColumnName].Value = System.DBNull.Value;
                } else {
                    m_department = value;
                    this[m_DepartmentID_ColumnName].Value = m_department.ID;
                }
            }
        }

        /// <summary>
        /// Plain in-memory slot with no column behind it, so nothing put here is read from or saved
        /// to the table.
        /// </summary>
        public object Control { get; set; }

        /// <summary>
        /// Compares Type as exact, case-sensitive text. Any other value, including an empty one,
        /// falls back to Textbox, so "textbox" gives CustomFieldType.Textbox.
        /// </summary>
        public CustomFieldType CustomType() {
            if(Type == "TextBox") return CustomFieldType.Textbox;
            else if(Type == "Date") return CustomFieldType.Date;
            else if(Type == "DateTime") return CustomFieldType.DateTime;
            else if(Type == "Numeric") return CustomFieldType.Numeric;
            else if(Type == "CheckBox") return CustomFieldType.Checkbox;
            else if(Type == "DropDown List") return CustomFieldType.DropDown;
            else if(Type == "UniqueID") return CustomFieldType.UniqueID;
            else return CustomFieldType.Textbox;
        }

        /// <summary>
        /// Calls CustomFields, so every call repeats the query and the per-row reads. Returns the
        /// list position of the first field whose Name equals this one's, or -1. A field still
        /// named "Custom 2" is filtered out and so gives -1.
        /// </summary>
        public int CustomFieldIndex() {
            List<CustomField> list = CustomFields();

            foreach(CustomField cf in list) {
                if(Name.Equals(cf.Name)) {
                    return list.IndexOf(cf);
                }
            }

            return -1;
        }
        #endregion
    }
}
