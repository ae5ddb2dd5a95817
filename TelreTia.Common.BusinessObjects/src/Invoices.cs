/*
 * Maps one Invoices row through column-indexer properties. Type is kept as an int and Status as
 * enum-name text. The invoice's orders are not linked by ID: Orders queries the Orders table for
 * rows whose InvoiceNumber text equals this invoice's number, and an empty number gives an empty
 * list without querying. Client is read lazily from ClientID and cached, and GetClient returns
 * that same cached object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects
{
    /// <summary>
    /// An invoice over one or more orders. The orders carry the invoice's number in their own
    /// InvoiceNumber column. Status is stored as the InvoiceStatuses name ('Unpaid', 'Paid', ...).
    /// </summary>
    public class Invoices : PersistentObject
    {
        #region Private Variables

        private const string m_TableName = "Invoices";
        private const string m_InvoiceNumber_ColumnName = "InvoiceNumber";
        private const string m_Type_ColumnName = "Type";
        private const string m_ClientID_ColumnName = "ClientID";
        private const string m_ProjectID_ColumnName = "ProjectID";
        private const string m_Status_ColumnName = "Status";
        private const string m_InvoiceAmount_ColumnName = "InvoiceAmount";
        private const string m_PaymentType_ColumnName = "PaymentType";
        private const string m_InvoiceDate_ColumnName = "InvoiceDate";
        private const string m_DueDate_ColumnName = "DueDate";
        private const string m_CompletedDate_ColumnName = "CompletedDate";
        private const string m_Remarks_ColumnName = "Remarks";

        private Client m_Client;

        #endregion

        #region Construction

        public Invoices() : base(m_TableName) { }

        #endregion

        #region Properties

        public string InvoiceNumber
        {
            get { return this[m_InvoiceNumber_ColumnName].ValueAsString(); }
            set { this[m_InvoiceNumber_ColumnName].Value = value; }
        }

        public InvoiceTypes Type
        {
            // A stored number with no matching InvoiceTypes member is still cast and returned as
            // that raw value.
            get { return (InvoiceTypes)this[m_Type_ColumnName].ValueAsInt32(); }
            set { this[m_Type_ColumnName].Value = (int)value; }
        }

        public int ClientID
        {
            get { return this[m_ClientID_ColumnName].ValueAsInt32(); }
            set { this[m_ClientID_ColumnName].Value = value; }
        }

        public int ProjectID
        {
            get { return this[m_ProjectID_ColumnName].ValueAsInt32(); }
            set { this[m_ProjectID_ColumnName].Value = value; }
        }

        /// <summary>
        /// An empty or unknown stored status reads as New.
        /// </summary>
        public InvoiceStatuses Status
        {
            get
            {
                InvoiceStatuses status;
                // Enum.TryParse also accepts a numeric string, and it matches names
                // case-sensitively. For example, "Paid" gives Paid, while "" or "paid" gives New.
                return Enum.TryParse(this[m_Status_ColumnName].ValueAsString(), out status) ? status : InvoiceStatuses.New;
            }
            // Writes the member name, for example "Paid", which is the form the getter parses
            // back.
            set { this[m_Status_ColumnName].Value = value.ToString(); }
        }

        public decimal InvoiceAmount
        {
            get { return this[m_InvoiceAmount_ColumnName].ValueAsDecimal(); }
            set { this[m_InvoiceAmount_ColumnName].Value = value; }
        }

        /// <summary>
        /// One '0'/'1' character per PaymentTypes value (see InvoiceExtensions.UpdatePaymentStatus).
        /// </summary>
        public string PaymentType
        {
            get { return this[m_PaymentType_ColumnName].ValueAsString(); }
            set { this[m_PaymentType_ColumnName].Value = value; }
        }

        public DateTime InvoiceDate
        {
            get { return this[m_InvoiceDate_ColumnName].ValueAsDate(); }
            set { this[m_InvoiceDate_ColumnName].Value = value; }
        }

        public DateTime DueDate
        {
            get { return this[m_DueDate_ColumnName].ValueAsDate(); }
            set { this[m_DueDate_ColumnName].Value = value; }
        }

        public DateTime CompletedDate
        {
            get { return this[m_CompletedDate_ColumnName].ValueAsDate(); }
            set { this[m_CompletedDate_ColumnName].Value = value; }
        }

        public string Remarks
        {
            get { return this[m_Remarks_ColumnName].ValueAsString(); }
            set { this[m_Remarks_ColumnName].Value = value; }
        }

        public Client Client
        {
            get
            {
                if (m_Client == null) m_Client = new Client();
                // The client is read only while the cached Client is new and ClientID is above 0.
                // Changing ClientID after the read does not reload it.
                if (m_Client.IsNew && ClientID > 0) m_Client.Read(ClientID);
                return m_Client;
            }
        }

        /// <summary>
        /// The non-deleted orders that carry this invoice's number.
        /// </summary>
        public List<Order> Orders
        {
            get
            {
                // Without a number there is nothing to match, so an empty list is returned and the
                // database is never queried.
                if (string.IsNullOrEmpty(InvoiceNumber)) return new List<Order>();
                // The filter maps column names to lists of accepted values, so this matches the
                // InvoiceNumber column against this single text value.
                GenericCollection orders = DBAccess.GetData("Orders", new Dictionary<string, IEnumerable>
                    { { m_InvoiceNumber_ColumnName, new List<string> { InvoiceNumber } } });
                // A null result from GetData is turned into an empty list, so callers can always
                // enumerate the result.
                return orders == null ? new List<Order>() : orders.ToList<Order>();
            }
        }

        #endregion

        #region Methods

        public Client GetClient()
        {
            return Client;
        }

        /// <summary>
        /// The part of an invoice's amount that one of its orders makes up: the order's total.
        /// </summary>
        public static decimal GetOrderTotalForInvoice(Order order)
        {
            // Takes the order's total as computed from its lines.
            return order.TotalOrder();
        }

        #endregion

        #region Overrides

        public override string ToString()
        {
            // An unsaved invoice shows as an empty string; a saved one shows its number.
            return IsNew ? string.Empty : InvoiceNumber;
        }

        #endregion
    }
}
