/*
 * Activities maps one row of the Activities table onto typed properties, and each property reads
 * or writes one named column through the PersistentObject indexer. RefNo is filled lazily on its
 * first read while the record is new, through DBAccess with BOLibrary.CurrentCompany. ToString
 * shows the number only for records that are not new. The other properties are plain integers, so
 * the user, order, product, vehicle and project links are held only as IDs, never as loaded
 * objects.
 */
using System;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects
{
    public class Activities : PersistentObject
    {
        /// <summary>
        /// These are the table and column names handed to the base indexer, so a name changed here
        /// without the database breaks every read and write of that field.
        /// </summary>
        private const string m_TableName = "Activities";
        private const string m_RefNo_ColumnName = "RefNo";
        private const string m_Type_ColumnName = "Type";
        private const string m_Presence_ColumnName = "Presence";
        private const string m_UserID_ColumnName = "UserID";
        private const string m_OrderID_ColumnName = "OrderID";
        private const string m_ProductID_ColumnName = "ProductID";
        private const string m_VehicleID_ColumnName = "VehicleID";
        private const string m_ProjectID_ColumnName = "ProjectID";
        private const string m_Created_UserID_ColumnName = "Created_UserID";

        public Activities()
            : base(m_TableName)
        {
        }

        /// <summary>
        /// Unlike the other records, numbering here is taken for the current company. While the
        /// record is new and has no number, a read asks for the next number and clears IsDirty.
        /// </summary>
        public int RefNo
        {
            get
            {
                // The check runs on every read, so if the fetched value still reads as 0 or below,
                // the next read asks DBAccess again.
                if (this.IsNew && this[m_RefNo_ColumnName].ValueAsInt32() <= 0)
                {
                    bool wasDirty = this.IsDirty;
                    this[m_RefNo_ColumnName].Value = DBAccess.GetNextRefNo(m_TableName, BOLibrary.CurrentCompany);
                    this.IsDirty = wasDirty;
                }
                return this[m_RefNo_ColumnName].ValueAsInt32();
            }
            set { this[m_RefNo_ColumnName].Value = value; }
        }
        // Other writers store raw codes: 2 added, 3 login/logout (with Presence), 5 edited.
        public enum ActivityTypes { Weighing = 1 }
        /// <summary>
        /// Type and Presence are stored as raw integers.
        /// </summary>
        public int Type
        {
            get { return this[m_Type_ColumnName].ValueAsInt32(); }
            set { this[m_Type_ColumnName].Value = value; }
        }
        public int Presence
        {
            get { return this[m_Presence_ColumnName].ValueAsInt32(); }
            set { this[m_Presence_ColumnName].Value = value; }
        }
        /// <summary>
        /// UserID and Created_UserID are separate columns, and setting one leaves the other
        /// unchanged.
        /// </summary>
        public int UserID
        {
            get { return this[m_UserID_ColumnName].ValueAsInt32(); }
            set { this[m_UserID_ColumnName].Value = value; }
        }
        public int OrderID
        {
            get { return this[m_OrderID_ColumnName].ValueAsInt32(); }
            set { this[m_OrderID_ColumnName].Value = value; }
        }
        public int ProductID
        {
            get { return this[m_ProductID_ColumnName].ValueAsInt32(); }
            set { this[m_ProductID_ColumnName].Value = value; }
        }
        public int VehicleID
        {
            get { return this[m_VehicleID_ColumnName].ValueAsInt32(); }
            set { this[m_VehicleID_ColumnName].Value = value; }
        }
        public int ProjectID
        {
            get { return this[m_ProjectID_ColumnName].ValueAsInt32(); }
            set { this[m_ProjectID_ColumnName].Value = value; }
        }

        public int Created_UserID
        {
            get { return this[m_Created_UserID_ColumnName].ValueAsInt32(); }
            set { this[m_Created_UserID_ColumnName].Value = value; }
        }

        public override string ToString()
        {
            // The conditional keeps a new record from reaching the RefNo getter, so ToString never
            // takes a number from the counter; a new record prints as an empty string.
            return this.IsNew ? string.Empty : this.RefNo.ToString();

        }
    }
}
