/*
 * Maps rows of the Media table, which record a device name and type, a related item given by ID,
 * name and type, a path and backup path, four media slots, a data field, the current user and a
 * scan type. Each property reads or writes one column as text through the PersistentObject
 * indexer. New and reloaded objects start with IsDirty cleared. Write saves the row inside a
 * transaction on Engine. CreateDeletedMedia builds an unsaved copy of the row's column values.
 */
using System;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects
{
    public class Media : PersistentObject
    {
        #region Private Variables
        
        private const string m_TableName = "Media";
        private const string m_RecordCreated_ColumnName = "RecordCreated";
        private const string m_RecordEdited_ColumnName = "RecordEdited";
        private const string m_RecordDeleted_ColumnName = "RecordDeleted";
        private const string m_DeviceName_ColumnName = "DeviceName";
        private const string m_DeviveType_ColumnName = "DeviceType";
        private const string m_RelateID_ColumnName = "RelateID";
        private const string m_RelateName_ColumnName = "RelateName";
        private const string m_RelateType_ColumnName = "RelateType";
        private const string m_Path_ColumnName = "Path";
        private const string m_BackupPath_ColumnName = "BackupPath";
        private const string m_Media1_ColumnName = "Media1";
        private const string m_Media2_ColumnName = "Media2";
        private const string m_Media3_ColumnName = "Media3";
        private const string m_Media4_ColumnName = "Media4";
        private const string m_Data1_ColumnName = "Data1";
        private const string m_CurrentUser_ColumnName = "CurrentUser";
        private const string m_ScanType_ColumnName = "ScanType";

        #endregion

        #region Object Variables

        private Department m_Department;
        private Vehicle m_Vehicle;
        private Client m_Client;
        private Client m_Haulier;
        private Client m_Supplier;
        private ClientGroup m_ClientGroup;
        private Project m_Project;
        private TransportZone m_TransportZone;
        private OrderLines m_OrderLines;
        private User m_User;
        private Order m_LinkedOrder;
        private Vehicle m_Trailer;
        private Client m_SupplierLocation;
        private Client m_CustomerLocation;
        private Project m_SupplierProject;
        private PostCode m_PostCode;
        private ExternalOrder m_ExternalOrder;
        private Storage m_Storage;
        private TransportRoute m_TransportRoute;
        private GenericCollection m_Payments;
        private ProjectType m_ProjectType;
        #endregion

        #region Constructors

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public Media() : base(m_TableName)
        {
            // Runs after the base constructor, so a new Media starts unchanged whatever IsDirty
            // the base setup left.
            Initialize();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Shared by the constructor and Reload. It only resets IsDirty.
        /// </summary>
        private void Initialize() {
            IsDirty = false;
        }
        #endregion

        #region Properties

        public string DeviceName
        {
            get { return this[m_DeviceName_ColumnName].ValueAsString(); }
            set { this[m_DeviceName_ColumnName].Value = value; }
        }

        public string DeviceType
        {
            get { return this[m_DeviveType_ColumnName].ValueAsString(); }
            set { this[m_DeviveType_ColumnName].Value = value; }
        }

        /// <summary>
        /// RelateID is handled as text through ValueAsString, like every property of this class.
        /// </summary>
        public string RelateID
        {
            get { return this[m_RelateID_ColumnName].ValueAsString(); }
            set { this[m_RelateID_ColumnName].Value = value; }
        }

        public string RelateName
        {
            get { return this[m_RelateName_ColumnName].ValueAsString(); }
            set { this[m_RelateName_ColumnName].Value = value; }
        }

        public string RelateType
        {
            get { return this[m_RelateType_ColumnName].ValueAsString(); }
            set { this[m_RelateType_ColumnName].Value = value; }
        }

        public string Path
        {
            get { return this[m_Path_ColumnName].ValueAsString(); }
            set { this[m_Path_ColumnName].Value = value; }
        }

        public string BackupPath
        {
            get { return this[m_BackupPath_ColumnName].ValueAsString(); }
            set { this[m_BackupPath_ColumnName].Value = value; }
        }

        public string Media1
        {
            get { return this[m_Media1_ColumnName].ValueAsString(); }
            set { this[m_Media1_ColumnName].Value = value; }
        }

        public string Media2
        {
            get { return this[m_Media2_ColumnName].ValueAsString(); }
            set { this[m_Media2_ColumnName].Value = value; }
        }

        public string Media3
        {
            get { return this[m_Media3_ColumnName].ValueAsString(); }
            set { this[m_Media3_ColumnName].Value = value; }
        }

        public string Media4
        {
            get { return this[m_Media4_ColumnName].ValueAsString(); }
            set { this[m_Media4_ColumnName].Value = value; }
        }

        public string Data1
        {
            get { return this[m_Data1_ColumnName].ValueAsString(); }
            set { this[m_Data1_ColumnName].Value = value; }
        }

        public string CurrentUser
        {
            get { return this[m_CurrentUser_ColumnName].ValueAsString(); }
            set { this[m_CurrentUser_ColumnName].Value = value; }
        }

        public string ScanType
        {
            get { return this[m_ScanType_ColumnName].ValueAsString(); }
            set { this[m_ScanType_ColumnName].Value = value; }
        }

        #endregion

        #region Overrider Methods

        /// <summary>
        /// Wraps base.Write in a transaction: begin, write, commit.
        /// </summary>
        public override bool Write() {
            bool success = true;

            try {
                Engine.BeginTransaction();
 
                base.Write();
 
                Engine.CommitTransaction();
            }
            catch (Exception ex) {
                // The rollback comes before the rethrow, so the transaction is closed and its
                // changes undone before the caller sees the exception.
                Engine.RollbackTransaction();

                throw ex;
            }

            return success;
        }

        /// <summary>
        /// IsDirty is cleared before base.Reload runs, so whatever state base.Reload then sets is
        /// what remains.
        /// </summary>
        public override void Reload() {
            Initialize();

            base.Reload();
        }


        #endregion

        #region Methods

        /// <summary>
        /// Builds a new, unsaved Media holding this row's column values. Nothing is stored until
        /// the caller calls Write on the returned object.
        /// </summary>
        public Media CreateDeletedMedia( string reason, string remarks, string info, User user)
        {
            Media deletedMedia = new Media();

            foreach (Column c in this.Columns) {
                // Names are lowered before comparing, so "ID", "Id" and "RecordVersion" are all
                // skipped. The copy keeps its own identity and version columns.
                if (c.ColumnName.ToLower() != "id" && c.ColumnName.ToLower() != "recordversion")
                {
                    // The copy is indexed by the same column name, which works because both
                    // objects are built on the Media table.
                    deletedMedia[c.ColumnName].Value = c.Value;
                }        
            }

            return deletedMedia;
        }

        #endregion
    }
}
