/*
 * Persists a DriversLicenses row whose number, image and expiration are copied from a Client
 * linked through CustomerID. Assigning the client fills those columns, and ClientUpdated copies
 * them again from the linked client and saves the row, so calling it after the client changes
 * brings the row back in line.
 */
using System;

using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects
{
    public class DriversLicense : PersistentObject
    {
        #region Class Globals

        // Private globals for private properties...
        private const string m_TableName = "DriversLicenses";

        private const string m_Number_ColumnName = "Number";
        private const string m_Image_ColumnName = "Image";
        private const string m_IssueDate_ColumnName = "IssueDate";
        private const string m_Expiration_ColumnName = "Expiration";
        private const string m_CustomerID_ColumnName = "CustomerID";

        // Private objects foreign keys...
        private Client m_Supplier;

        #endregion

        #region Constructors And Overrides

        public DriversLicense()
            : base(m_TableName)
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The getter loads the client from CustomerID once, while the cached Client is new and the
        /// ID is above 0.
        /// </summary>
        public Client Supplier
        {
            get
            {
                if (m_Supplier == null) m_Supplier = new Client();

                if (m_Supplier.IsNew && this[m_CustomerID_ColumnName].ValueAsInt32() > 0)
                {
                    m_Supplier.Read(this[m_CustomerID_ColumnName].ValueAsInt32());
                }

                return m_Supplier;
            }
            set
            {
                // Null or an unsaved client clears the link and empties the license data: Number
                // and Image become empty strings and both dates become DateTime.MinValue.
                if (value == null || value.IsNew)
                {
                    m_Supplier = new Client();
                    this[m_CustomerID_ColumnName].Value = System.DBNull.Value;
                    Number = Image = string.Empty;
                    IssueDate = Expiration = DateTime.MinValue;
                }
                else
                {
                    m_Supplier = value;
                    // Copies the client's values; IssueDate is not taken from the client and keeps
                    // whatever it held.
                    CustomerID = m_Supplier.ID;
                    Expiration = m_Supplier.IDExpiration;
                    Number = m_Supplier.DriversLicenseNbr;
                    Image = m_Supplier.DriversLicense;
                }
            }
        }

        /// <summary>
        /// Copies the current values from Supplier, which loads the client first if only CustomerID
        /// is set, then calls Write to persist this row.
        /// </summary>
        public void ClientUpdated()
        {
            Expiration = Supplier.IDExpiration;
            Number = Supplier.DriversLicenseNbr;
            Image = Supplier.DriversLicense;

            Write();
        }

        public string Number
        {
            get
            {
                return this[m_Number_ColumnName].ValueAsString();
            }
            set
            {
                this[m_Number_ColumnName].Value = value;
            }
        }

        /// <summary>
        /// Holds whatever the client's DriversLicense property returns, stored as a string.
        /// </summary>
        public string Image
        {
            get
            {
                return this[m_Image_ColumnName].ValueAsString();
            }
            set
            {
                this[m_Image_ColumnName].Value = value;
            }
        }

        public DateTime IssueDate
        {
            get
            {
                return this[m_IssueDate_ColumnName].ValueAsDate();
            }
            set
            {
                this[m_IssueDate_ColumnName].Value = value;
            }
        }

        public DateTime Expiration
        {
            get
            {
                return this[m_Expiration_ColumnName].ValueAsDate();
            }
            set
            {
                this[m_Expiration_ColumnName].Value = value;
            }
        }

        /// <summary>
        /// Setting this only changes the column: a Supplier already cached and read stays as it
        /// was, because the getter re-reads only while the cached client is new.
        /// </summary>
        public int CustomerID
        {
            get
            {
                return this[m_CustomerID_ColumnName].ValueAsInt32();
            }
            set
            {
                this[m_CustomerID_ColumnName].Value = value;
            }
        }

        #endregion
    }
}
