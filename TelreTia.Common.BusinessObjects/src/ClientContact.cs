/*
 * ClientContact maps a row of ClientContacts: name, phones, email, address, report scheduling
 * flags and access settings. Client and PostCode are loaded lazily from their ID columns and then
 * cached. The contact's credit cards are read once from ClientContactsCreditCards. Write saves the
 * cached client first, copies its ID back into ClientID and then saves the contact, all inside one
 * transaction that is rolled back on any exception.
 */
using System;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects
{
    public class ClientContact:PersistentObject
    {
        private const string m_TableName = "ClientContacts";
        private const string m_Name_ColumnName = "Name";
        private const string m_SurName_ColumnName = "SurName";
        /// <summary>
        /// ClientID is the link column that the Client property reads and that Write refreshes.
        /// </summary>
        private const string m_ClientId_ColumnName = "ClientID";

        private const string m_Tel1_ColumnName = "Tel1";
        private const string m_Tel2_ColumnName = "Tel2";
        private const string m_TelSMS_ColumnName = "TelSMS";
        private const string m_Fax1_ColumnName = "Fax1";
        private const string m_Fax2_ColumnName = "Fax2";
        private const string m_Email_ColumnName = "Email";
        private const string m_Flag1_ColumnName = "Flag1";
        private const string m_Remarks_ColumnName = "Remarks";
        private const string m_ReportName_ColumnName = "ReportName";
        private const string m_AutoRunReport_ColumnName = "AutoRunReport";
        private const string m_AutoRunReportW_ColumnName = "AutoRunReportW";
        private const string m_AutoRunReportM_ColumnName = "AutoRunReportM";
        private const string m_AutoRunTime_ColumnName = "AutoRunTime";
        private const string m_Address1_ColumnName = "Address1";
        private const string m_Address2_ColumnName = "Address2";
        private const string m_PostCodeId_ColumnName = "PostCodeId";
        private const string m_PostOffice_ColumnName = "PostOffice";
        private const string m_State_ColumnName = "State";
        private const string m_EnableIW8Access_ColumnName = "EnableIW8Access";
        private const string m_ANETContactID_ColumnName = "ANETContactID";

        /// <summary>
        /// These cache the Client and PostCode properties. A non-null m_Client is what makes Write
        /// save the client as well.
        /// </summary>
        private Client m_Client;
        private PostCode m_PostCode;

        /// <summary>
        /// This holds the credit card rows for this contact and is filled on the first read of
        /// ContactCreditCards.
        /// </summary>
        private GenericCollection m_CreditCards;

        public ClientContact() :
            base(m_TableName)
        {
        }

        public string Name
        {
            get { return this[m_Name_ColumnName].ValueAsString(); }
            set { this[m_Name_ColumnName].Value = value; }
        }
        public string SurName
        {
            get { return this[m_SurName_ColumnName].ValueAsString(); }
            set { this[m_SurName_ColumnName].Value = value; }
        }
        public Client Client
        {
            get
            {
                if (this.m_Client == null)
                    this.m_Client = new Client();
                // The client is read only while the cached one is still new and ClientID is above
                // 0. Once loaded, it is not re-read when ClientID changes through the indexer.
                if (this.m_Client.IsNew && this[m_ClientId_ColumnName].ValueAsInt32() > 0)
                {
                    this.m_Client.Read(this[m_ClientId_ColumnName].ValueAsInt32());
                }
                return this.m_Client;
            }
            set
            {
                // A null value sets ClientID to DBNull and caches an empty Client. Write checks
                // for that DBNull, so the cleared link is not restored from the empty client's ID.
                if (value == null)
                {
                    m_Client = new Client();
                    this[m_ClientId_ColumnName].Value = DBNull.Value;
                }
                else
                {
                    this.m_Client = value;
                    // The ID is copied now and again in Write after the client is saved, which
                    // covers a client that only gets its ID when it is inserted.
                    this[m_ClientId_ColumnName].Value = this.m_Client.ID;
                }
            }
        }
        public string Tel1
        {
            get { return this[m_Tel1_ColumnName].ValueAsString(); }
            set { this[m_Tel1_ColumnName].Value = value; }
        }
        public string Tel2
        {
            get { return this[m_Tel2_ColumnName].ValueAsString(); }
            set { this[m_Tel2_ColumnName].Value = value; }
        }
        public string TelSMS
        {
            get { return this[m_TelSMS_ColumnName].ValueAsString(); }
            set { this[m_TelSMS_ColumnName].Value = value; }
        }

        public string Fax1
        {
            get { return this[m_Fax1_ColumnName].ValueAsString(); }
            set { this[m_Fax1_ColumnName].Value = value; }
        }
        /// <summary>
        /// Password is kept in the Fax2 column, and no property is named Fax2.
        /// </summary>
        public string Password
        {
            get { return this[m_Fax2_ColumnName].ValueAsString(); }
            set { this[m_Fax2_ColumnName].Value = value; }
        }
        public string Email
        {
            get { return this[m_Email_ColumnName].ValueAsString(); }
            set { this[m_Email_ColumnName].Value = value; }
        }
        /// <summary>
        /// NoReceipts is kept in the generic Flag1 column.
        /// </summary>
        public bool NoReceipts
        {
            get { return this[m_Flag1_ColumnName].ValueAsBoolean(); }
            set { this[m_Flag1_ColumnName].Value = value; }
        }

        public string Remarks
        {
            get { return this[m_Remarks_ColumnName].ValueAsString(); }
            set { this[m_Remarks_ColumnName].Value = value; }
        }
        public string ReportName
        {
            get { return this[m_ReportName_ColumnName].ValueAsString(); }
            set { this[m_ReportName_ColumnName].Value = value; }
        }
        public bool EnableIW8Access
        {
            get { return this[m_EnableIW8Access_ColumnName].ValueAsBoolean(); }
            set { this[m_EnableIW8Access_ColumnName].Value = value; }
        }
        public bool AutoRunReport
        {
            get { return this[m_AutoRunReport_ColumnName].ValueAsBoolean(); }
            set { this[m_AutoRunReport_ColumnName].Value = value; }
        }
        public bool AutoRunReportW
        {
            get { return this[m_AutoRunReportW_ColumnName].ValueAsBoolean(); }
            set { this[m_AutoRunReportW_ColumnName].Value = value; }
        }
        public bool AutoRunReportM
        {
            get { return this[m_AutoRunReportM_ColumnName].ValueAsBoolean(); }
            set { this[m_AutoRunReportM_ColumnName].Value = value; }
        }
        public string AutoRunTime
        {
            get { return this[m_AutoRunTime_ColumnName].ValueAsString(); }
            set { this[m_AutoRunTime_ColumnName].Value = value; }
        }
        public string Address1
        {
            get { return this[m_Address1_ColumnName].ValueAsString(); }
            set { this[m_Address1_ColumnName].Value = value; }
        }
        public string Address2
        {
            get { return this[m_Address2_ColumnName].ValueAsString(); }
            set { this[m_Address2_ColumnName].Value = value; }
        }
        public PostCode PostCode
        {
            get
            {
                if (this.m_PostCode == null)
                    this.m_PostCode = new PostCode();
                // PostCode follows the same lazy pattern as Client, but Write in this class does
                // not save a PostCode that was read here.
                if (this.m_PostCode.IsNew && this[m_PostCodeId_ColumnName].ValueAsInt32() > 0)
                {
                    this.m_PostCode.Read(this[m_PostCodeId_ColumnName].ValueAsInt32());
                }
                return this.m_PostCode;
            }
            set
            {
                if (value == null)
                {
                    // A null value clears PostCodeId to DBNull and leaves an empty PostCode
                    // cached, so the getter does not reload the old one.
                    m_PostCode = new PostCode();
                    this[m_PostCodeId_ColumnName].Value = DBNull.Value;
                }
                else
                {
                    this.m_PostCode = value;
                    this[m_PostCodeId_ColumnName].Value = this.m_PostCode.ID;
                }
            }
        }
        public string PostOffice
        {
            get { return this[m_PostOffice_ColumnName].ValueAsString(); }
            set { this[m_PostOffice_ColumnName].Value = value; }
        }
        public string State
        {
            get { return this[m_State_ColumnName].ValueAsString(); }
            set { this[m_State_ColumnName].Value = value; }
        }
        public int ANETContactID
        {
            get { return this[m_ANETContactID_ColumnName].ValueAsInt32(); }
            set { this[m_ANETContactID_ColumnName].Value = value; }
        }

        public GenericCollection ContactCreditCards
        {
            get
            {
                // The collection loads only once, and its filter uses this.ID at first access.
                // Reading it before the contact has its ID keeps that filter until the collection
                // is replaced, and setting it to null makes the next read query again.
                if (m_CreditCards == null)
                {
                    this.m_CreditCards = new GenericCollection("ClientContactsCreditCards");
                    this.m_CreditCards.Criteria = "RecordDeleted = 0 AND ClientContactID = " + this.ID.ToString();
                    this.m_CreditCards.ReadCollection();
                }
                return this.m_CreditCards;
            }
            set
            {
                this.m_CreditCards = value;
            }
        }

        public override bool Write()
        {
            bool result = true;
            try
            {
                Engine.BeginTransaction();
                // The client is written only if the Client getter or setter has created m_Client;
                // a contact whose Client was never touched saves only its own row.
                if (this.m_Client != null)
                {
                    // this.Client goes through the getter, which may first read the client from
                    // ClientID if the cached one is still new.
                    result &= this.Client.Write();
                    // This step is skipped when ClientID is DBNull, as it is after Client = null,
                    // so a cleared link stays cleared.
                    if (!(this[m_ClientId_ColumnName].Value is DBNull))
                        this[m_ClientId_ColumnName].Value = this.m_Client.ID;
                }
                // The contact row is written after the client so that it carries the client's
                // final ID.
                result &= base.Write();
                Engine.CommitTransaction();
            }
            catch (Exception ex)
            {
                Engine.RollbackTransaction();
                throw ex;
            }
            return result;
        }
        public override string ToString()
        {
            // A new contact prints as an empty string, and a saved one prints as Name alone,
            // without SurName.
            return this.IsNew ? string.Empty : this.Name;
        }
    }
}
