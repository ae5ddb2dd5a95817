/*
 * Holds one entry of the Events table: the kind of event, when it happened, the host, application
 * and module, its text and extra information, the user, and optional links to a department and an
 * order. Each scalar property reads or writes one column through the PersistentObject indexer.
 * Department and Order are loaded from their ID columns the first time they are asked for.
 */
using System;
using System.Diagnostics;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects
{
    public class Event : PersistentObject
    {
        #region Private Variables

        private const string m_TableName = "Events";
        private const string m_Col_EventType = "EventType";
        private const string m_Col_EventDate = "EventDate";
        private const string m_Col_Host = "Host";
        private const string m_Col_ApplicationName = "ApplicationName";
        private const string m_Col_Module = "Module";
        private const string m_Col_Description = "Description";
        private const string m_Col_ExtraInfo = "ExtraInfo";
        private const string m_Col_DepartmentID = "DepartmentID";
        private const string m_Col_OrderID = "OrderID";
        private const string m_Col_UserName = "UserName";

        #endregion

        #region Object Variables
        
        private Department m_Department;
        private Order m_Order;

        #endregion

        public Event() : base(m_TableName) { }

        #region Properties

        /// <summary>
        /// The column holds the numeric value of System.Diagnostics.EventLogEntryType, cast back on
        /// read. A stored 1 reads as Error and 4 as Information. A number outside the enum is still
        /// cast without error.
        /// </summary>
        public EventLogEntryType EventType {
            get { return (EventLogEntryType)this[m_Col_EventType].ValueAsInt32(); }
            // The enum value is handed to the column as given, not cast to int first.
            set { this[m_Col_EventType].Value = value; }
        }

        public DateTime EventDate {
            get { return this[m_Col_EventDate].ValueAsDate(); }
            set { this[m_Col_EventDate].Value = value; }
        }

        public string Host {
            get { return this[m_Col_Host].ValueAsString(); }
            set { this[m_Col_Host].Value = value; }
        }

        public string ApplicationName {
            get { return this[m_Col_ApplicationName].ValueAsString(); }
            set { this[m_Col_ApplicationName].Value = value; }
        }

        public string Module {
            get { return this[m_Col_Module].ValueAsString(); }
            set { this[m_Col_Module].Value = value; }
        }

        public string Description {
            get { return this[m_Col_Description].ValueAsString(); }
            set { this[m_Col_Description].Value = value; }
        }

        public string ExtraInfo {
            get { return this[m_Col_ExtraInfo].ValueAsString(); }
            set { this[m_Col_ExtraInfo].Value = value; }
        }

        /// <summary>
        /// Creates an empty Department on first use and reads it only while it is still new and
        /// DepartmentID is positive. A missing or zero ID leaves the empty object.
        /// </summary>
        public Department Department {
            get {
                if(m_Department == null) m_Department = new Department();
                if(m_Department.IsNew && this[m_Col_DepartmentID].ValueAsInt32() > 0) {
                    m_Department.Read(this[m_Col_DepartmentID].ValueAsInt32());
                }
                return m_Department;
            }
            // Null clears the column to DBNull and caches a fresh Department. Otherwise the given
            // object is cached and its current ID is stored.
            set {
                if(value == null) {
                    m_Department = new Department();
                    this[m_Col_DepartmentID].Value = System.DBNull.Value;
                } else {
                    m_Department = value;
                    this[m_Col_DepartmentID].Value = m_Department.ID;
                }
            }
        }

        /// <summary>
        /// Same pattern for OrderID. An already loaded order is returned as is, even if the column
        /// has since been changed through the indexer.
        /// </summary>
        public Order Order {
            get {
                if(m_Order == null) m_Order = new Order();
                if(m_Order.IsNew && this[m_Col_OrderID].ValueAsInt32() > 0) {
                    m_Order.Read(this[m_Col_OrderID].ValueAsInt32());
                }
                return m_Order;
            }
            set {
                if(value == null) {
                    m_Order = new Order();
                    this[m_Col_OrderID].Value = System.DBNull.Value;
                } else {
                    m_Order = value;
                    this[m_Col_OrderID].Value = m_Order.ID;
                }
            }
        }

        public string UserName {
            get { return this[m_Col_UserName].ValueAsString(); }
            set { this[m_Col_UserName].Value = value; }
        }

        #endregion
    }
}
