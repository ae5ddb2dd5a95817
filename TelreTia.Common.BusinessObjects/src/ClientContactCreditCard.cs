/*
 * Maps a client contact's stored credit card to a row of the ClientContactsCreditCards table. It
 * keeps only card metadata (type, last four digits, expiration month and year) plus gateway
 * identifiers and a project ID. The contact is an ID column paired with a cached ClientContact
 * that is read by ID on first access, while the project and authorization IDs stay plain integers.
 */
using System;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects {
    public class ClientContactCreditCard:PersistentObject {
        #region Constructors
        const string m_TableName = "ClientContactsCreditCards";
        const string m_ClientContactId_ColumnName = "ClientContactID";
        const string m_AuthorizeID_ColumnName = "AuthorizeID";
        const string m_ContactAuthorizeID_ColumnName = "ContactAuthorizeID";

        const string m_TypeOfCard_ColumnName = "TypeOfCard";
        const string m_LastFourDigits_ColumnName = "LastFourDigits";
        const string m_ExpirationMonth_ColumnName = "ExpirationMonth";
        const string m_ExpirationYear_ColumnName = "ExpirationYear";
        const string m_FullsteamToken_ColumnName = "FullsteamToken";
        const string m_ProjectID_ColumnName = "ProjectID";
        public ClientContactCreditCard() : base(m_TableName) { }
      
        #endregion
        #region Properties
        private ClientContact m_ClientContact;


        /// <summary>
        /// Returns an empty ClientContact rather than null when no contact is linked. The contact
        /// is read from the database only while the cached instance is new and the stored ID is
        /// above zero.
        /// </summary>
        public ClientContact ClientContact {
            get {
                if (m_ClientContact==null)
                    m_ClientContact = new ClientContact();
                if (m_ClientContact.IsNew && this[m_ClientContactId_ColumnName].ValueAsInt32() > 0) {
                    m_ClientContact.Read(this[m_ClientContactId_ColumnName].ValueAsInt32());
                }
                return m_ClientContact;
            }
            // Null resets to an empty contact and writes DBNull. Otherwise the contact's ID at
            // this moment is copied, and later ID changes on that contact are not.
            set {
                if (value==null) {
                    this.m_ClientContact=new ClientContact();
                    this[m_ClientContactId_ColumnName].Value=DBNull.Value;
                }
                else {
                    this.m_ClientContact=value;
                    this[m_ClientContactId_ColumnName].Value=m_ClientContact.ID;
                }
            }
        }
        public int AuthorizeID {
            get { return this[m_AuthorizeID_ColumnName].ValueAsInt32(); }
            set { this[m_AuthorizeID_ColumnName].Value = value; }
        }

        public int ContactAuthorizeID {
            get { return this[m_ContactAuthorizeID_ColumnName].ValueAsInt32(); }
            set { this[m_ContactAuthorizeID_ColumnName].Value = value; }
        }

        public int TypeOfCard {
            get { return this[m_TypeOfCard_ColumnName].ValueAsInt32(); }
            set { this[m_TypeOfCard_ColumnName].Value = value; }
        }

        public string LastFourDigits {
            get { return this[m_LastFourDigits_ColumnName].ValueAsString(); }
            set { this[m_LastFourDigits_ColumnName].Value = value; }
        }

        /// <summary>
        /// Month and year are kept as text, and no range or format check is done here.
        /// </summary>
        public string ExpirationMonth {
            get { return this[m_ExpirationMonth_ColumnName].ValueAsString(); }
            set { this[m_ExpirationMonth_ColumnName].Value = value; }
        }

        public string ExpirationYear {
            get { return this[m_ExpirationYear_ColumnName].ValueAsString(); }
            set { this[m_ExpirationYear_ColumnName].Value = value; }
        }

        /// <summary>
        /// The card's token at the payment gateway.
        /// </summary>
        public string FullsteamToken {
            get { return this[m_FullsteamToken_ColumnName].ValueAsString(); }
            set { this[m_FullsteamToken_ColumnName].Value = value; }
        }

        /// <summary>
        /// A plain integer with no cached Project object, unlike the contact link.
        /// </summary>
        public int ProjectID {
            get { return this[m_ProjectID_ColumnName].ValueAsInt32(); }
            set { this[m_ProjectID_ColumnName].Value = value; }
        }
        #endregion
    }
}
