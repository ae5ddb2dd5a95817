/*
 * Maps one PaymentDetails row to typed properties, each reading or writing a single named column
 * through the inherited PersistentObject indexer. Client, Order, Invoice and Payment are cached in
 * private fields and loaded on first read. Each of these shares its id column with a matching int
 * ID property, so both paths change the same stored value. Type and Amount convert between the
 * stored numbers and the typed values.
 */
using System;

using TelreTia.Common.Cryptography;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects
{
    /// <summary>
    /// Links one payment amount to an invoice, an order, a payment and a client in the
    /// PaymentDetails table.
    /// </summary>
    public class PaymentDetails : PersistentObject
    {
        #region Class Globals

        // Private globals for private properties...
        private const string m_TableName = "PaymentDetails";

        /// <summary>
        /// Each constant is the key given to the column indexer. The object property and the ID
        /// property for one relation use the same constant, so they always address the same column.
        /// </summary>
        private const string m_InvoiceID_ColumnName = "InvoiceID";
        private const string m_OrderID_ColumnName = "OrderID";
        private const string m_PaymentID_ColumnName = "PaymentID";
        private const string m_ClientID_ColumnName = "ClientID";
        private const string m_Amount_ColumnName = "Amount";
        private const string m_UserID_ColumnName = "UserID";
        private const string m_Type_ColumnName = "Type";

        // Private objects foreign keys...
        private Invoices m_Invoice;
        /// <summary>
        /// These caches stay null until a getter or setter runs. After that the getters return a
        /// non-null object, which may be an empty, unread instance.
        /// </summary>
        private Order m_Order;
        private Payment m_Payment;
        private Client m_Client;

        #endregion

        #region Constructors And Overrides

        /// <summary>
        /// Starts as not dirty so that an unchanged new instance has nothing pending.
        /// </summary>
        public PaymentDetails()
            : base(m_TableName)
        {
            // Table has no RefNo...
            IsDirty = false;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Each related object is loaded lazily by its id column only while the cached one is still
        /// new. Setting null stores DBNull. Unlike CTC_Applications, an unsaved object is stored
        /// with its own ID.
        /// </summary>
        public Client Client
        {
            get
            {
                if (m_Client == null) m_Client = new Client();
                // A read happens only while the cache is new and ClientID is above 0. With
                // ClientID 0 the getter returns an empty Client without touching the database.
                // Once a read leaves the cached object no longer new, later calls return it as is.
                if (m_Client.IsNew && this[m_ClientID_ColumnName].ValueAsInt32() > 0) m_Client.Read(this[m_ClientID_ColumnName].ValueAsInt32());
                return m_Client;
            }
            set
            {
                if (value == null)
                {
                    m_Client = new Client();
                    this[m_ClientID_ColumnName].Value = System.DBNull.Value;
                }
                else
                {
                    // The cache and the column are set together so that the next get returns this
                    // same instance instead of reading it again.
                    m_Client = value;
                    this[m_ClientID_ColumnName].Value = m_Client.ID;
                }
            }
        }

        public Order Order
        {
            get
            {
                if (m_Order == null) m_Order = new Order();
                // The same lazy pattern as Client, keyed on the OrderID column.
                if (m_Order.IsNew && this[m_OrderID_ColumnName].ValueAsInt32() > 0) m_Order.Read(this[m_OrderID_ColumnName].ValueAsInt32());
                return m_Order;
            }
            set
            {
                if (value == null)
                {
                    // A fresh Order is cached so that the getter still hands back an object after
                    // the relation is cleared.
                    m_Order = new Order();
                    this[m_OrderID_ColumnName].Value = System.DBNull.Value;
                }
                else
                {
                    m_Order = value;
                    this[m_OrderID_ColumnName].Value = m_Order.ID;
                }
            }
        }

        public Invoices Invoice
        {
            get
            {
                if (m_Invoice == null) m_Invoice = new Invoices();
                // The same lazy pattern, keyed on InvoiceID. The cached type is Invoices, not
                // Invoice.
                if (m_Invoice.IsNew && this[m_InvoiceID_ColumnName].ValueAsInt32() > 0) m_Invoice.Read(this[m_InvoiceID_ColumnName].ValueAsInt32());
                return m_Invoice;
            }
            set
            {
                if (value == null)
                {
                    m_Invoice = new Invoices();
                    this[m_InvoiceID_ColumnName].Value = System.DBNull.Value;
                }
                else
                {
                    m_Invoice = value;
                    this[m_InvoiceID_ColumnName].Value = m_Invoice.ID;
                }
            }
        }

        public Payment Payment
        {
            get
            {
                if (m_Payment == null) m_Payment = new Payment();
                // The same lazy pattern, keyed on PaymentID.
                if (m_Payment.IsNew && this[m_PaymentID_ColumnName].ValueAsInt32() > 0) m_Payment.Read(this[m_PaymentID_ColumnName].ValueAsInt32());
                return m_Payment;
            }
            set
            {
                if (value == null)
                {
                    m_Payment = new Payment();
                    this[m_PaymentID_ColumnName].Value = System.DBNull.Value;
                }
                else
                {
                    m_Payment = value;
                    this[m_PaymentID_ColumnName].Value = m_Payment.ID;
                }
            }
        }

        /// <summary>
        /// The ID properties write the same columns as the object properties, but they do not reset
        /// the cached objects. After changing an id, an object that is already loaded stays stale.
        /// </summary>
        public int ClientID
        {
            get
            {
                return this[m_ClientID_ColumnName].ValueAsInt32();
            }
            set
            {
                // Example: the Client getter has already loaded client 5, and then ClientID is set
                // to 7. Because the cached object is no longer new, Client keeps returning client
                // 5 while the column holds 7.
                this[m_ClientID_ColumnName].Value = value;
            }
        }

        public int OrderID
        {
            get
            {
                return this[m_OrderID_ColumnName].ValueAsInt32();
            }
            set
            {
                this[m_OrderID_ColumnName].Value = value;
            }
        }

        public int InvoiceID
        {
            get
            {
                return this[m_InvoiceID_ColumnName].ValueAsInt32();
            }
            set
            {
                this[m_InvoiceID_ColumnName].Value = value;
            }
        }

        public int PaymentID
        {
            get
            {
                return this[m_PaymentID_ColumnName].ValueAsInt32();
            }
            set
            {
                this[m_PaymentID_ColumnName].Value = value;
            }
        }

        public int UserID
        {
            // Only the raw id is kept here. No User object is cached or loaded for this column.
            get { return this[m_UserID_ColumnName].ValueAsInt32(); }
            set { this[m_UserID_ColumnName].Value = value; }
        }

        public PaymentDetailsType Type
        {
            // The cast from int does not validate the value, so a stored number that matches no
            // PaymentDetailsType member comes back as that bare number. The setter stores the
            // underlying int.
            get { return (PaymentDetailsType)this[m_Type_ColumnName].ValueAsInt32(); }
            set { this[m_Type_ColumnName].Value = (int)value; }
        }

        public decimal Amount
        {
            get
            {
                // The amount is read back through ValueAsDecimal and written as the decimal given,
                // with no rounding here.
                return this[m_Amount_ColumnName].ValueAsDecimal();
            }
            set
            {
                this[m_Amount_ColumnName].Value = value;
            }
        }
        #endregion
    }
}
