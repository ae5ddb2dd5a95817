/*
 * Reads and writes one row of the CTC_Applications table through the column indexer inherited from
 * PersistentObject, with each property mapped to a named column and converted by the matching
 * ValueAs helper. The Client property loads its record on first use from the ClientID column and
 * keeps it cached. Write runs the base save inside an engine transaction. GenerateCTCCardNumber
 * queries the table until it finds a card number that no live row uses, and ClientHasCTC finds a
 * client's live application; both queries ignore rows with RecordDeleted set.
 */
using System;

using TelreTia.Common.DBEngine;

namespace TelreTia.Common.BusinessObjects
{
    public class CTC_Applications : PersistentObject
    {
        #region Class Globals

        // Private globals for private properties...
        private const string m_TableName = "CTC_Applications";
        /// <summary>
        /// Soft-delete flag: the card-number and client lookups below only count rows where this
        /// column is 0.
        /// </summary>
        private const string m_RecordDeleted_ColumnName = "RecordDeleted";

        private const string m_CardNumber_ColumnName = "CardNumber";
        private const string m_FirstName_ColumnName = "FirstName";
        private const string m_MiddleName_ColumnName = "MiddleName";
        private const string m_LastName_ColumnName = "LastName";
        private const string m_Gender_ColumnName = "Gender";
        private const string m_DateOfBirth_ColumnName = "DateOfBirth";
        private const string m_IdNumber_ColumnName = "IdNumber";
        private const string m_IdState_ColumnName = "IdState";
        private const string m_Address_ColumnName = "Address";
        private const string m_Phone_ColumnName = "Phone";
        private const string m_City_ColumnName = "City";
        private const string m_State_ColumnName = "State";
        private const string m_ZipCode_ColumnName = "ZipCode";
        private const string m_ExpirationDate_ColumnName = "ExpirationDate";
        private const string m_RenewalDate_ColumnName = "RenewalDate";
        private const string m_PhotoPath_ColumnName = "PhotoPath";
        private const string m_SignaturePath_ColumnName = "SignaturePath";
        private const string m_FingerprintPath_ColumnName = "FingerprintPath";
        /// <summary>
        /// Foreign key behind the Client property; it holds DBNull rather than an ID when no saved
        /// client is linked.
        /// </summary>
        private const string m_ClientID_ColumnName = "ClientID";
        private const string m_IDType_ColumnName = "IDType";
        private const string m_CardIssuedDate_ColumnName = "CardIssuedDate";

        // Private objects foreign keys...
        private Client m_Client;

        #endregion

        #region Constructors And Overrides

        /// <summary>
        /// Clears IsDirty once the base constructor has run, so an object with nothing assigned
        /// starts out unchanged.
        /// </summary>
        public CTC_Applications()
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
                return this[m_RecordDeleted_ColumnName].ValueAsBoolean();
            }
            set
            {
                this[m_RecordDeleted_ColumnName].Value = value;
            }
        }

        public string CardNumber
        {
            get
            {
                return this[m_CardNumber_ColumnName].ValueAsString();
            }
            set
            {
                this[m_CardNumber_ColumnName].Value = value;
            }
        }

        public string FirstName
        {
            get
            {
                return this[m_FirstName_ColumnName].ValueAsString();
            }
            set
            {
                this[m_FirstName_ColumnName].Value = value;
            }
        }

        public string MiddleName
        {
            get
            {
                return this[m_MiddleName_ColumnName].ValueAsString();
            }
            set
            {
                this[m_MiddleName_ColumnName].Value = value;
            }
        }

        public string LastName
        {
            get
            {
                return this[m_LastName_ColumnName].ValueAsString();
            }
            set
            {
                this[m_LastName_ColumnName].Value = value;
            }
        }

        public string Gender
        {
            get
            {
                return this[m_Gender_ColumnName].ValueAsString();
            }
            set
            {
                this[m_Gender_ColumnName].Value = value;
            }
        }

        /// <summary>
        /// Backed by the DateOfBirth column; the getter converts with ValueAsDate.
        /// </summary>
        public DateTime DateOfBith
        {
            get
            {
                return this[m_DateOfBirth_ColumnName].ValueAsDate();
            }
            set
            {
                this[m_DateOfBirth_ColumnName].Value = value;
            }
        }

        public string IdNumber
        {
            get
            {
                return this[m_IdNumber_ColumnName].ValueAsString();
            }
            set
            {
                this[m_IdNumber_ColumnName].Value = value;
            }
        }

        public string IdState
        {
            get
            {
                return this[m_IdState_ColumnName].ValueAsString();
            }
            set
            {
                this[m_IdState_ColumnName].Value = value;
            }
        }

        public string Address
        {
            get
            {
                return this[m_Address_ColumnName].ValueAsString();
            }
            set
            {
                this[m_Address_ColumnName].Value = value;
            }
        }

        public string Phone
        {
            get
            {
                return this[m_Phone_ColumnName].ValueAsString();
            }
            set
            {
                this[m_Phone_ColumnName].Value = value;
            }
        }

        public string City
        {
            get
            {
                return this[m_City_ColumnName].ValueAsString();
            }
            set
            {
                this[m_City_ColumnName].Value = value;
            }
        }

        public string State
        {
            get
            {
                return this[m_State_ColumnName].ValueAsString();
            }
            set
            {
                this[m_State_ColumnName].Value = value;
            }
        }

        public string ZipCode
        {
            get
            {
                return this[m_ZipCode_ColumnName].ValueAsString();
            }
            set
            {
                this[m_ZipCode_ColumnName].Value = value;
            }
        }

        public DateTime ExpirationDate
        {
            get
            {
                return this[m_ExpirationDate_ColumnName].ValueAsDate();
            }
            set
            {
                this[m_ExpirationDate_ColumnName].Value = value;
            }
        }

        public DateTime RenewalDate
        {
            get
            {
                return this[m_RenewalDate_ColumnName].ValueAsDate();
            }
            set
            {
                this[m_RenewalDate_ColumnName].Value = value;
            }
        }

        public string PhotoPath
        {
            get
            {
                return this[m_PhotoPath_ColumnName].ValueAsString();
            }
            set
            {
                this[m_PhotoPath_ColumnName].Value = value;
            }
        }

        public string SignaturePath
        {
            get
            {
                return this[m_SignaturePath_ColumnName].ValueAsString();
            }
            set
            {
                this[m_SignaturePath_ColumnName].Value = value;
            }
        }

        public string FingerprintPath
        {
            get
            {
                return this[m_FingerprintPath_ColumnName].ValueAsString();
            }
            set
            {
                this[m_FingerprintPath_ColumnName].Value = value;
            }
        }

        /// <summary>
        /// Lazily loads the linked client: the getter creates an empty Client once and reads it
        /// from ClientID only while it is still new and the ID is above 0, so later gets return the
        /// cached object without another read.
        /// </summary>
        public Client Client
        {
            get
            {
                if (m_Client == null) m_Client = new Client();

                // A ClientID of 0 or below skips the read and returns the empty, new Client.
                if (m_Client.IsNew && this[m_ClientID_ColumnName].ValueAsInt32() > 0)
                {
                    m_Client.Read(this[m_ClientID_ColumnName].ValueAsInt32());
                }

                return m_Client;
            }
            set
            {
                // An unsaved client has no ID to store, so it is handled like null: the cache gets
                // a fresh Client and ClientID is set to DBNull.
                if (value == null || value.IsNew)
                {
                    m_Client = new Client();
                    this[m_ClientID_ColumnName].Value = System.DBNull.Value;
                }
                else
                {
                    m_Client = value;
                    this[m_ClientID_ColumnName].Value = m_Client.ID;
                }
            }
        }

        /// <summary>
        /// Stored as a plain int with no mapping to named values.
        /// </summary>
        public int IDType
        {
            get
            {
                return this[m_IDType_ColumnName].ValueAsInt32();
            }
            set
            {
                this[m_IDType_ColumnName].Value = value;
            }
        }

        public DateTime CardIssuedDate
        {
            get
            {
                return this[m_CardIssuedDate_ColumnName].ValueAsDate();
            }
            set
            {
                this[m_CardIssuedDate_ColumnName].Value = value;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Saves through base.Write inside a transaction on Engine; if anything throws, the
        /// transaction is rolled back and the exception is passed on to the caller, so nothing is
        /// committed on failure.
        /// </summary>
        public override bool Write()
        {
            bool retValue = true;
            try
            {
                Engine.BeginTransaction();
                // retValue starts as true, so the method returns whatever base.Write returns.
                retValue &= base.Write();
                Engine.CommitTransaction();
            }
            catch (Exception ex)
            {
                Engine.RollbackTransaction();
                throw ex;
            }

            return retValue;
        }


        /// <summary>
        /// Builds a card number of the form PREFIX-N: the prefix is up to three uppercased letters
        /// from the first word of the current department's name, and N is derived from the highest
        /// live ID. Each pass of the loop tries a higher N until no live row carries that card
        /// number.
        /// </summary>
        public string GenerateCTCCardNumber()
        {
            string cardNo = string.Empty;
            int charCount = 0;
            string[] dpt = BOLibrary.CurrentDepartment.Name.Split(' ');
            if (dpt.Length != 0)
            {
                // Take up to three letters of the first word as the prefix
                foreach (char lt in dpt[0])
                {
                    // Digits and punctuation are skipped rather than counted, so a first word of
                    // "4x4" gives the prefix "X", and a word with no letters gives an empty
                    // prefix.
                    if (Char.IsLetter(lt) && charCount < 3)
                    {
                        cardNo += lt.ToString().ToUpper();
                        charCount++;
                    }
                }
            }
            else
            {
                cardNo = "CTC";
            }

            string isPresent = string.Empty;
            string prefix = cardNo;
            int tries = 0;

            // till we found a unique number
            do
            {
                // Get the last application ID...
                string lastNo = Engine.ExtecuteSQLReturnResult("SELECT ID FROM CTC_Applications WHERE RecordDeleted = 0 ORDER BY ID DESC");
                // With no live rows the query returns an empty string and numbering starts from 1.
                int no = 1;
                if (lastNo != string.Empty)
                {
                    no = Convert.ToInt32(lastNo);
                    no++;
                }
                // Postfix increment: the first pass adds 0, the second adds 1, and so on.
                no += tries++;

                // Only reached with an empty table on the first pass, giving PREFIX-1; with an
                // empty table the second pass yields no = 2, takes the other branch and tries
                // PREFIX-3.
                if (no == 1)
                {
                    cardNo = prefix + "-"+ no.ToString();
                    // A non-empty result means a live row already has this card number, which
                    // makes the loop run again.
                    isPresent = Engine.ExtecuteSQLReturnResult("SELECT ID FROM CTC_Applications WHERE RecordDeleted = 0 AND CardNumber = '" + cardNo + "'");
                }
                else
                {
                    // Trace: with 42 as the highest live ID, the first pass gives 43 and then 44
                    // here; if that card number is taken, the next pass gives 45.
                    no++;
                    // The number is rebuilt from the prefix, so a repeated loop tries the next
                    // number, e.g. "MAI-44".
                    cardNo =  prefix +"-"+ no.ToString();
                    isPresent = Engine.ExtecuteSQLReturnResult("SELECT ID FROM CTC_Applications WHERE RecordDeleted = 0 AND CardNumber = '" + cardNo + "'");
                }

            } while (isPresent != string.Empty);

            // Use the default prefix when the department gave none...
            if (cardNo.StartsWith("-"))
                cardNo = cardNo.Insert(0, "CTC");

            // With an empty prefix, a number such as "-7" has been turned into "CTC-7" just above,
            // before it is returned.
            return cardNo;
        }


        /// <summary>
        /// Returns the ID of the first live application row read for the given client ID, or 0 when
        /// the client has none; the result is an ID, not a count or a flag.
        /// </summary>
        public int ClientHasCTC(int cID)
        {
            GenericCollection col = new GenericCollection(m_TableName);
            col.Criteria = "RecordDeleted = 0 AND ClientId = " + cID.ToString();
            col.ReadCollection();
            if (col.Count == 0)
                return 0;
            else
                return Convert.ToInt32(col.TableValue.Rows[0]["ID"]);
        }

        #endregion
    }
}
