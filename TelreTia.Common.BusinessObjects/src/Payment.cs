/*
 * Represents one row of the Payments table: who paid, for which order, when, the amount, the part
 * taken from the client's balance, the resulting balance, the type, and card or check details.
 * Client and Order are loaded from their ID columns when first asked for, while ClientID and
 * OrderID expose the same columns as plain numbers. PaymentDetails queries the detail rows of a
 * saved payment each time it is read. Write saves a cached client before the payment itself,
 * inside one transaction.
 */
using TelreTia.Common.DBEngine;
using System;
using System.Collections;
using System.Collections.Generic;
namespace TelreTia.Common.BusinessObjects
{
    public class Payment: PersistentObject
    {
        #region Private Varibles

        // Table
        private const string m_TableName = "Payments";

        // Columns
        private const string m_ClientID_ColumnName = "ClientID";
        private const string m_OrderID_ColumnName = "OrderID";
        private const string m_PaymentDateTime_ColumnName = "PaymentDateTime";
        private const string m_Value_ColumnName = "Value";
        private const string m_ValueFromClientBalance_ColumnName = "ValueFromClientBalance";
        private const string m_Balance_ColumnName = "Balance";
        private const string m_Remarks_ColumnName = "Remarks";
        private const string m_Info_ColumnName = "Info";
        private const string m_Type_ColumnName = "Type";
        private const string m_ProcessingFee_ColumnName = "ProcessingFee";
        private const string m_TransactionID_ColumnName = "TransactionID";
        private const string m_CheckNumber_ColumnName = "CheckNumber";
        private const string m_MerchantID_ColumnName = "MerchantID";
        private const string m_RefundForID_ColumnName = "RefundForID";

        #endregion

        #region Construction

        /// <summary>
        /// A freshly built payment starts with IsDirty cleared.
        /// </summary>
        public Payment() : base(m_TableName) { IsDirty = false; }
        #endregion

        #region Object Variables

        private Client m_Client;
        private Order m_Order;

        #endregion

        #region Properties

        /// <summary>
        /// Creates an empty Client on first use and reads it only while it is new and ClientID is
        /// positive. After that the cached client is returned unchanged.
        /// </summary>
        public Client Client {
            get {
                if(m_Client == null) m_Client = new Client();
                if(m_Client.IsNew && this[m_ClientID_ColumnName].ValueAsInt32() > 0) m_Client.Read(this[m_ClientID_ColumnName].ValueAsInt32());
                return m_Client;
            }
            // Null clears the column to DBNull and caches an empty Client. Otherwise the client's
            // current ID is stored, which may change when a new client is saved (see Write).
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

        /// <summary>
        /// Same loading rule for OrderID. Write never saves the order.
        /// </summary>
        public Order Order {
            get {
                if(m_Order == null) m_Order = new Order();
                if(m_Order.IsNew && this[m_OrderID_ColumnName].ValueAsInt32() > 0) m_Order.Read(this[m_OrderID_ColumnName].ValueAsInt32());
                return m_Order;
            }
            set {
                if(value == null) {
                    m_Order = new Order();
                    this[m_OrderID_ColumnName].Value = System.DBNull.Value;
                } else {
                    m_Order = value;
                    this[m_OrderID_ColumnName].Value = m_Order.ID;
                }
            }
        }

        public DateTime PaymentDateTime {
            get {
                return this[m_PaymentDateTime_ColumnName].ValueAsDate();
            }
            set {
                this[m_PaymentDateTime_ColumnName].Value = value;
            }
        }

        public decimal Value {
            get {
                return this[m_Value_ColumnName].ValueAsDecimal();
            }
            set {
                this[m_Value_ColumnName].Value = value;
            }
        }

        public decimal ValueFromClientBalance {
            get {
                return this[m_ValueFromClientBalance_ColumnName].ValueAsDecimal();
            }
            set {
                this[m_ValueFromClientBalance_ColumnName].Value = value;
            }
        }

        public decimal Balance {
            get {
                return this[m_Balance_ColumnName].ValueAsDecimal();
            }
            set {
                this[m_Balance_ColumnName].Value = value;
            }
        }

        public string Remarks {
            get {
                return this[m_Remarks_ColumnName].ValueAsString();
            }
            set {
                this[m_Remarks_ColumnName].Value = value;
            }
        }

        public string Info {
            get {
                return this[m_Info_ColumnName].ValueAsString();
            }
            set {
                this[m_Info_ColumnName].Value = value;
            }
        }

        /// <summary>
        /// Writes the same column as the Client setter without touching the cached client. If a
        /// saved client is cached, Write puts that client's ID back over a different value set
        /// here.
        /// </summary>
        public int ClientID {
            get { return this[m_ClientID_ColumnName].ValueAsInt32(); }
            set { this[m_ClientID_ColumnName].Value = value; }
        }

        /// <summary>
        /// Shares its column with Order. An order already loaded is not refreshed by a change made
        /// here.
        /// </summary>
        public int OrderID {
            get { return this[m_OrderID_ColumnName].ValueAsInt32(); }
            set { this[m_OrderID_ColumnName].Value = value; }
        }

        /// <summary>
        /// Card processing fee included in Value.
        /// </summary>
        public decimal ProcessingFee {
            get { return this[m_ProcessingFee_ColumnName].ValueAsDecimal(); }
            set { this[m_ProcessingFee_ColumnName].Value = value; }
        }

        public string TransactionID {
            get { return this[m_TransactionID_ColumnName].ValueAsString(); }
            set { this[m_TransactionID_ColumnName].Value = value; }
        }

        public string CheckNumber {
            get { return this[m_CheckNumber_ColumnName].ValueAsString(); }
            set { this[m_CheckNumber_ColumnName].Value = value; }
        }

        public string MerchantID {
            get { return this[m_MerchantID_ColumnName].ValueAsString(); }
            set { this[m_MerchantID_ColumnName].Value = value; }
        }

        /// <summary>
        /// ID of the payment this one refunds.
        /// </summary>
        public int RefundForID {
            get { return this[m_RefundForID_ColumnName].ValueAsInt32(); }
            set { this[m_RefundForID_ColumnName].Value = value; }
        }

        /// <summary>
        /// The non-deleted PaymentDetails rows of this payment, read on each call.
        /// </summary>
        public List<PaymentDetails> PaymentDetails {
            get {
                // A new payment has no ID to match, so an empty list comes back without a query.
                if(IsNew) return new List<PaymentDetails>();
                // Filters the PaymentDetails table on PaymentID equal to this payment's ID. A null
                // result also becomes an empty list.
                GenericCollection details = DBAccess.GetData("PaymentDetails", new Dictionary<string, IEnumerable> { { "PaymentID", new List<int> { ID } } });
                return details == null ? new List<PaymentDetails>() : details.ToList<PaymentDetails>();
            }
        }

        /// <summary>
        /// Stored as the integer value of PaymentTypes and cast back on read.
        /// </summary>
        public PaymentTypes Type {
            get {
                return (PaymentTypes)this[m_Type_ColumnName].ValueAsInt32();
            }
            set {
                this[m_Type_ColumnName].Value = (int)value;
            }
        }

        #endregion

        #region Overrider Methods
        public override bool Write() {
            bool success = true;

            try {
                Engine.BeginTransaction();

                // The field is tested rather than the Client getter, so a client that was never
                // touched is neither created nor written.
                if(m_Client != null) success &= Client.Write();
                // Needed when the client was still new when assigned: its ID at that time was
                // stored, and its write may give it another. If the column holds 0 and the saved
                // client has ID 57, ClientID becomes 57 before the payment row is written.
                if(m_Client != null && !m_Client.IsNew && this[m_ClientID_ColumnName].ValueAsInt32() != m_Client.ID) this[m_ClientID_ColumnName].Value = m_Client.ID;

                // The results are combined with AND, so a false from either write makes Write
                // return false, yet the transaction still commits. Only an exception rolls back.
                success &= base.Write();

                Engine.CommitTransaction();

            } catch(Exception ex) {
                // The rollback runs before the rethrow, undoing a client write that already
                // succeeded in this transaction.
                Engine.RollbackTransaction();

                throw ex;
            }

            return success;
        }

        public override string ToString() {
            // Gives an empty string for an unsaved payment. Otherwise the date appears as a
            // two-digit day, two-digit month and four-digit year, with '/' replaced by the current
            // culture's date separator.
            return IsNew ? string.Empty : PaymentDateTime.ToString("dd/MM/yyyy");
        }

        #endregion
    }
}
