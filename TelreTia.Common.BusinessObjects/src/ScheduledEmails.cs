/*
 * Persists one row of the ScheduledEmails table: when an email is due, its recipient, sender,
 * content and count, the IDs of the client, contact, order and invoice it relates to, its schedule
 * type, and whether and when it was sent along with any error code. Each property reads or writes
 * the named column through the PersistentObject indexer, and Write saves the row inside a
 * transaction.
 */
using System;

using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects
{
    public class ScheduledEmails : PersistentObject
    {
        #region Class Globals

        // Private globals for private properties...
        private const string m_TableName = "ScheduledEmails";

        /// <summary>
        /// These constants hold column names even though they lack the _ColumnName suffix; each is
        /// used only as an indexer key.
        /// </summary>
        private const string m_RecordCreated = "RecordCreated";
        private const string m_RecordEdited = "RecordEdited";
        private const string m_RecordDeleted = "RecordDeleted";
        private const string m_EmailSent = "EmailSent";
        private const string m_TimeSent = "TimeSent";
        private const string m_ErrorCode = "ErrorCode";
        private const string m_ScheduledDateTime = "ScheduledDateTime";
        private const string m_SendToEmail = "SendToEmail";
        private const string m_ClientID = "ClientID";
        private const string m_ClientContactID = "ClientContactID";
        private const string m_OrderID = "OrderID";
        private const string m_FromAddress = "FromAddress";
        private const string m_EmailCount = "EmailCount";

        private const string m_InvoiceID = "InvoiceID";
        private const string m_ScheduleType = "ScheduleType";
        private const string m_Content = "Content";

        #endregion

        #region Constructors And Overrides

        /// <summary>
        /// Clears IsDirty after base construction, so an object with nothing assigned starts out
        /// unchanged.
        /// </summary>
        public ScheduledEmails()
            : base(m_TableName)
        {
            // Table has no RefNo...
            IsDirty = false;
        }

        #endregion

        #region Public Properties

        public Boolean RecordDeleted
        {
            get
            {
                return this[m_RecordDeleted].ValueAsBoolean();
            }
            set
            {
                this[m_RecordDeleted].Value = value;
            }
        }

        /// <summary>
        /// RecordEdited and RecordCreated are ordinary date columns; Write in this class does not
        /// set either one.
        /// </summary>
        public DateTime RecordEdited
        {
            get
            {
                return this[m_RecordEdited].ValueAsDate();
            }
            set
            {
                this[m_RecordEdited].Value = value;
            }
        }

        public DateTime RecordCreated
        {
            get
            {
                return this[m_RecordCreated].ValueAsDate();
            }
            set
            {
                this[m_RecordCreated].Value = value;
            }
        }

        /// <summary>
        /// EmailSent, TimeSent and ErrorCode are separate columns; nothing here keeps them in step,
        /// so each must be set on its own.
        /// </summary>
        public bool EmailSent
        {
            get
            {
                return this[m_EmailSent].ValueAsBoolean();
            }
            set
            {
                this[m_EmailSent].Value = value;
            }
        }

        public DateTime TimeSent
        {
            get
            {
                return this[m_TimeSent].ValueAsDate();
            }
            set
            {
                this[m_TimeSent].Value = value;
            }
        }

        /// <summary>
        /// Kept as a string, not a number.
        /// </summary>
        public string ErrorCode
        {
            get
            {
                return this[m_ErrorCode].ValueAsString();
            }
            set
            {
                this[m_ErrorCode].Value = value;
            }
        }

        public DateTime ScheduledDateTime
        {
            get
            {
                return this[m_ScheduledDateTime].ValueAsDate();
            }
            set
            {
                this[m_ScheduledDateTime].Value = value;
            }
        }

        /// <summary>
        /// SendToEmail and FromAddress are stored as given, with no format check in this class.
        /// </summary>
        public string SendToEmail
        {
            get
            {
                return this[m_SendToEmail].ValueAsString();
            }
            set
            {
                this[m_SendToEmail].Value = value;
            }
        }

        /// <summary>
        /// ClientID, ClientContactID, OrderID and InvoiceID are plain integer columns; unlike the
        /// linked-object properties in the other classes here, no related object is loaded from
        /// them.
        /// </summary>
        public int ClientID
        {
            get
            {
                return this[m_ClientID].ValueAsInt32();
            }
            set
            {
                this[m_ClientID].Value = value;
            }
        }

        public int ClientContactID
        {
            get
            {
                return this[m_ClientContactID].ValueAsInt32();
            }
            set
            {
                this[m_ClientContactID].Value = value;
            }
        }

        public int OrderID
        {
            get
            {
                return this[m_OrderID].ValueAsInt32();
            }
            set
            {
                this[m_OrderID].Value = value;
            }
        }

        public int InvoiceID
        {
            get
            {
                return this[m_InvoiceID].ValueAsInt32();
            }
            set
            {
                this[m_InvoiceID].Value = value;
            }
        }

        public string FromAddress
        {
            get
            {
                return this[m_FromAddress].ValueAsString();
            }
            set
            {
                this[m_FromAddress].Value = value;
            }
        }

        /// <summary>
        /// Plain integer column; this class neither increments nor checks it.
        /// </summary>
        public int EmailCount
        {
            get
            {
                return this[m_EmailCount].ValueAsInt32();
            }
            set
            {
                this[m_EmailCount].Value = value;
            }
        }

        /// <summary>
        /// Stored as a bare int with no mapping to named values here.
        /// </summary>
        public int ScheduleType
        {
            get
            {
                return this[m_ScheduleType].ValueAsInt32();
            }
            set
            {
                this[m_ScheduleType].Value = value;
            }
        }

        public string Content
        {
            get
            {
                return this[m_Content].ValueAsString();
            }
            set
            {
                this[m_Content].Value = value;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Runs base.Write between BeginTransaction and CommitTransaction on Engine; the return
        /// value is base.Write's result, since retValue starts as true.
        /// </summary>
        public override bool Write()
        {
            bool retValue = true;
            try
            {
                Engine.BeginTransaction();
                retValue &= base.Write();
                Engine.CommitTransaction();
            }
            catch (Exception ex)
            {
                // Rolls back before rethrowing, so a failed save commits nothing and the caller
                // still sees the exception.
                Engine.RollbackTransaction();
                throw ex;
            }
            return retValue;
        }
        #endregion
    }
}
