/*
 * Enforces a per-database license for weighing orders. The license key, install and last-weighing
 * dates, purchase counts and a license-kind code are kept as one pipe-separated string, encrypted
 * into the Remarks of the "DBLicense" app setting. Initialize must run first: it reads the service
 * URL from License.config, loads or creates that record and validates it. WeighingAdd checks
 * limits before a weighing, WeighingDone counts a completed order and saves, and PrepaidRegister
 * redeems codes through the remote registration service, whose failures most members turn into
 * false, -1 or null.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using TelreTia.Common.Cryptography;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using licensing = TelreTia.Common.Updater.licensing;

namespace TelreTia.Common.AppManagement
{
    /// <summary>
    /// Holds the decoded registration record in fields. LoadRegistrationInfo fills them from the
    /// database, and SaveRegistrationInfo writes them back and then reloads, so after every save
    /// the fields match what was stored.
    /// </summary>
    public class LicenseManagerEx
    {
        /// <summary>
        /// Encrypts and decrypts the registration record, the cached on-hold flag and the usage
        /// report sent by UpdateWeighingsDone.
        /// </summary>
        private Encryptor m_Encryptor = new Encryptor("<encryption-key>");

        /// <summary>
        /// The "DBLicense" setting: Value holds the license key, Remarks the encrypted record,
        /// ValueEx the encrypted on-hold flag. It stays null until Initialize, so members that read
        /// it fail with NullReferenceException before then.
        /// </summary>
        private AppSetting m_DBLicense = null;
        private string m_LicenseKey = string.Empty;
        private DateTime m_InstallDate = DateTime.MinValue;
        private DateTime m_LastWeighingDate = DateTime.MinValue;
        private DateTime m_RegisterDate = DateTime.MinValue;
        private int m_LastWeighingNo = 0;
        private int m_WeighingsCount = 0;
        /// <summary>
        /// Weighings bought, or days bought for a yearly license (redeemed as a negative amount);
        /// zero means nothing purchased, i.e. the install trial.
        /// </summary>
        private int  m_Purchased = 0;
        private int m_PurchasedUsed = 0;
        /// <summary>
        /// Whole days since m_RegisterDate for the time-limited kinds, recomputed only in
        /// WeighingDone and persisted in the record.
        /// </summary>
        private int m_DayCount = 0;
        private bool m_isYearlyLicense = false;
        private bool m_isDealerKey = false;
        private bool m_isTelretia100Key = false;
        private bool m_isTwoWeekTrial = false;
        private int m_OrdersCount = 0;
        /// <summary>
        /// Default service address, replaced in Initialize by the full contents of License.config
        /// when that file can be read.
        /// </summary>
        private string m_WSUrl = "http://licensing.example/licenses/registration.asmx";
        
        public int Purchased
        {
            // Always returns 1; the count properties below read m_Purchased directly.
            get { return 1; }
        }
        public int PurchasedUsed
        {
            get { return m_PurchasedUsed; }
        }
        public int AvailableWeighings
        {
            // Weighings left in a pack, e.g. 50 purchased and 12 used gives 38.
            get { return m_Purchased - m_PurchasedUsed; }
        }
        public int AvailableYearlyWeighings
        {
            // For a yearly license both values are days, e.g. 365 bought and 200 elapsed gives
            // 165; CheckTrialExpired treats zero or less as expired.
            get { return m_Purchased - m_DayCount; }
        }
        public bool IsYearly
        {
            get { return m_isYearlyLicense; }
        }
        public bool IsDealerKey
        {
            get { return m_isDealerKey; }
        }
        public bool IsTwoWeekTrial
        {
            get { return m_isTwoWeekTrial; }
        }
        public int DayCount
        {
            get { return m_DayCount; }
        }
        public bool IsTrialAndNotPurchased
        {
            // True only with nothing purchased, under 14 days since install and no recorded
            // weighing at or after install + 14 days; installed 10 days ago with no later weighing
            // gives true.
            get { return m_Purchased == 0 && DateTime.Now.Subtract(m_InstallDate).TotalDays < 14 & m_LastWeighingDate < m_InstallDate.AddDays(14); }
        }
        public bool LicenseOnHold
        {
            get
            {
                // Queries the service on every read; a success is cached encrypted in ValueEx and
                // written to the database, so an offline read can fall back to the last known
                // answer.
                licensing.Registration oReg = new licensing.Registration();
                oReg.Url = m_WSUrl;
                try
                {
                    bool result = oReg.OnHold(m_LicenseKey);
                    WriteOnHoldData(result);
                    return result;
                }
                catch (Exception)
                {
                    // Any service failure returns the cached flag, which is false when nothing was
                    // ever cached.
                    return ReadOnHoldData();
                }
            }
        }
        public bool LicenseIW8Enabled
        {
            get
            {
                // Asked live on every read, like the two flags below; any failure, including no
                // network, reads as disabled.
                licensing.Registration oReg = new licensing.Registration();
                oReg.Url = m_WSUrl;
                try
                {
                    return oReg.IW8Enabled(m_LicenseKey);
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
        public bool LicenseBackupEnabled
        {
            get
            {
                licensing.Registration oReg = new licensing.Registration();
                oReg.Url = m_WSUrl;
                try
                {
                    return oReg.BackupEnabled(m_LicenseKey);
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
        public bool LicenseAPIEnabled
        {
            get
            {
                licensing.Registration oReg = new licensing.Registration();
                oReg.Url = m_WSUrl;
                try
                {
                    return oReg.APIEnabled(m_LicenseKey);
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
        public bool LicenseHazardousWasteEnabled
        {
            get
            {
                licensing.Registration oReg = new licensing.Registration();
                // Reads License.config itself instead of using m_WSUrl, falling back to the
                // default address when the file is missing or unreadable.
                string configuredUrl = null;
                try
                {
                    TextReader configReader = new StreamReader("License.config");
                    configuredUrl = configReader.ReadToEnd();
                    configReader.Close();
                }
                catch { }
                oReg.Url = configuredUrl ?? "http://licensing.example/licenses/registration.asmx";

                try
                {
                    // Sends the setting's Value with dashes removed, e.g. "AB-CD-EF" becomes
                    // "ABCDEF", whereas the other calls send m_LicenseKey as decoded from the
                    // record.
                    string licenseKey = LicenseKey.Replace("-", "");
                    return oReg.HazardousWasteEnabled(licenseKey);
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }
        public string LicenseKey
        {
            get { return m_DBLicense.Value; }
        }
        /// <summary>
        /// Must run before any other member. Each step below relies on m_DBLicense and the fields
        /// set by the step before it.
        /// </summary>
        public void Initialize()
        {
            try
            {
                TextReader configReader = new StreamReader("License.config");
                // The whole file becomes the URL, so any trailing newline in it is kept.
                m_WSUrl = configReader.ReadToEnd();
                configReader.Close();
            }
            catch { }
            m_DBLicense = DBAccess.GetAppSetting("DBLicense",string.Empty,null,null,null);
            // An empty Remarks cannot be decrypted, so loading is skipped and CheckLicenseDetails
            // below creates the record instead.
            if (!string.IsNullOrEmpty(m_DBLicense.Remarks)) LoadRegistrationInfo();
            CheckLicenseKey();
            CheckLicenseDetails();
            // For yearly and dealer kinds the record is re-saved at once, which also reloads it.
            if (m_isYearlyLicense) CheckYearlyLicense();
            if (m_isDealerKey) CheckDealerLicense();
        }
        /// <summary>
        /// Counts one completed order toward the license, saves the record and reports the new
        /// order total in the background.
        /// </summary>
        public void WeighingDone(Order order)
        {
            // Returns early for orders not completed or already holding a ReferenceNo; since the
            // ReferenceNo is set below, calling this twice for the same order counts it only once.
            if (order.Status != OrderStatuses.Completed | !string.IsNullOrEmpty(order.ReferenceNo)) return;
            // Newest order creation time, or the database server's current time when Orders is
            // empty.
            System.Data.DataSet ds= Engine.ExtecuteSQLReturnDataset("SELECT isnull(MAX(RecordCreated), getdate()) FROM Orders");
            DateTime ordersLastDate = Convert.ToDateTime(ds.Tables[0].Rows[0][0]);
            // Reloads first so the increment below starts from the stored counts, not from
            // possibly stale fields.
            LoadRegistrationInfo();
            // Takes the later of the local clock and the newest order time, so the stored date is
            // never earlier than any recorded order.
            m_LastWeighingDate = DateTime.Now > ordersLastDate ? DateTime.Now : ordersLastDate;
            m_LastWeighingNo = order.DepRunningNo;
            m_WeighingsCount = DBAccess.GetCount("Orders", string.Empty);
            m_PurchasedUsed++;
            // Convert.ToInt32 rounds to the nearest whole day, e.g. 29.6 elapsed days becomes 30;
            // all four time-limited kinds use the same formula.
            if (m_isYearlyLicense) m_DayCount = Convert.ToInt32(DateTime.Now.Subtract(m_RegisterDate).TotalDays);
            if (m_isDealerKey) m_DayCount = Convert.ToInt32(DateTime.Now.Subtract(m_RegisterDate).TotalDays);
            if (m_isTelretia100Key) m_DayCount = Convert.ToInt32(DateTime.Now.Subtract(m_RegisterDate).TotalDays);
            if (m_isTwoWeekTrial) m_DayCount = Convert.ToInt32(DateTime.Now.Subtract(m_RegisterDate).TotalDays);
            SaveRegistrationInfo(m_isYearlyLicense,m_DayCount,m_isDealerKey, m_isTelretia100Key, m_isTwoWeekTrial);
            // Setting ReferenceNo and writing the order is what makes the guard at the top skip
            // this order next time.
            order.ReferenceNo = order.DepRunningNo.ToString();
            order.Write();
            // Counts only orders with no CreditFromID; this value is what the background report
            // sends.
            m_OrdersCount = Engine.GetCount("Orders", "CreditFromID IS NULL");
            // start update registration thread
            ThreadStart threadStart = new ThreadStart(UpdateWeighingsDone);
            Thread thread = new Thread(threadStart);
            thread.Name = "Weighings Done Thread";
            thread.Start();
        }
        /// <summary>
        /// Call before starting a weighing; it throws an exception whose message explains why
        /// weighing is not allowed and returns normally otherwise.
        /// </summary>
        public void WeighingAdd()
        {
            LoadRegistrationInfo();
            CheckValidLicense();
            CheckValidPurchased();
        }
        /// <summary>
        /// Redeems a prepaid code through the service, applies the decrypted payload to the record,
        /// saves it and returns the redeemed amount.
        /// </summary>
        public int PrepaidRegister(string code)
        {
            LoadRegistrationInfo();
            // The condition reduces to: two-week trial, 100 key or dealer key. For those kinds the
            // old purchase count is dropped so it is not carried into the new code.
            if(!(!m_isTwoWeekTrial && !m_isTelretia100Key) || m_isDealerKey )
            m_Purchased = 0;
            licensing.Registration oReg = new licensing.Registration();
            oReg.Url = m_WSUrl;
            // The service answers with an encrypted comma-separated payload or a plain marker:
            // empty for an unknown database, the code itself when already used, "bad" (any case)
            // when invalid.
            string result = oReg.RegisterPrepaid(m_LicenseKey, code);
            if (result == string.Empty) throw new Exception("Your database is not registered!");
            if (result == code) throw new Exception("This code is already used!");
            if (result.ToLower() == "bad") throw new Exception("Invalid weighing card code!");
            Encryptor encyptor = new Encryptor("<encryption-key>");
            // Field 1 is the signed amount, field 2 an optional kind tag. A payload with fewer
            // than two fields throws IndexOutOfRangeException at the amount lookups.
            string[] data = (encyptor.Decrypt(result)).Split(',');
            // Starting from zero purchased, whether a trial or after the reset above, the used
            // count restarts too.
            if (m_Purchased == 0) m_PurchasedUsed = 0;
            // Three fields means a tagged key that replaces the current kind and restarts its
            // clock. An unrecognised tag changes nothing here, yet the record is still saved.
            if (data.Length == 3)
            {
                if(data[2].ToString()== "DEALER")
                {
                    m_DayCount = 0;
                    m_PurchasedUsed = 0;
                    m_Purchased = Convert.ToInt32(data[1]);
                    m_isYearlyLicense = false;
                    m_isDealerKey = true;
                    m_isTelretia100Key = false;
                    m_isTwoWeekTrial= false;
                    m_RegisterDate = DateTime.Now;
                }
                if (data[2].ToString() == "TELRETIA100")
                {
                    m_DayCount = 0;
                    m_PurchasedUsed = 0;
                    m_Purchased = Convert.ToInt32(data[1]);
                    m_isYearlyLicense = false;
                    m_isDealerKey = false;
                    m_isTwoWeekTrial = false;
                    m_isTelretia100Key = true;
                    m_RegisterDate = DateTime.Now;
                }
                if (data[2].ToString() == "TELRETIA2WEEK")
                {
                    m_DayCount = 0;
                    m_PurchasedUsed = 0;
                    m_Purchased = Convert.ToInt32(data[1]);
                    m_isYearlyLicense = false;
                    m_isDealerKey = false;
                    m_isTelretia100Key = false;
                    m_isTwoWeekTrial = true;
                    m_RegisterDate = DateTime.Now;
                }
            }
            else
            {
                // A negative amount buys days for a yearly license. With -365, an existing yearly
                // license holding 200 becomes 565, while any other kind starts a fresh yearly
                // license of 365 days from now.
                if (Convert.ToInt32(data[1]) < 0)
                {
                    if (m_isYearlyLicense) { if (m_Purchased < 0) m_Purchased = Math.Abs(Convert.ToInt32(data[1])); else m_Purchased += Math.Abs(Convert.ToInt32(data[1])); }
                    else
                    {
                        m_Purchased = Math.Abs(Convert.ToInt32(data[1]));
                        m_DayCount = 0;
                        m_isYearlyLicense = true;
                        m_isDealerKey = false;
                        m_isTelretia100Key = false;
                        m_isTwoWeekTrial = false;
                        m_RegisterDate = DateTime.Now;
                    }
                    m_PurchasedUsed = 0;
                }
                else
                {
                    // A positive amount on a yearly license switches to a weighing pack, so its
                    // day figures are cleared first.
                    if (m_isYearlyLicense) { m_PurchasedUsed = 0; m_Purchased = 0; }
                    // Packs accumulate, e.g. 50 purchased plus a code for 100 gives 150 with the
                    // used count kept; a negative leftover is replaced, not added to.
                    if (m_Purchased < 0) m_Purchased = Convert.ToInt32(data[1]); else m_Purchased += Convert.ToInt32(data[1]);
                    m_isYearlyLicense = false;
                    m_isDealerKey = false;
                    m_isTelretia100Key = false;
                    m_isTwoWeekTrial = false;
                }
            }
            SaveRegistrationInfo(m_isYearlyLicense, m_DayCount, m_isDealerKey, m_isTelretia100Key, m_isTwoWeekTrial);
            // Returns the signed amount from the payload, e.g. -365 for a yearly code.
            return Convert.ToInt32(data[1]);
        }
        /// <summary>
        /// Asks the service for a code waiting for this key and redeems it. Returns 0 when none is
        /// waiting or when anything fails, including PrepaidRegister's own validation exceptions.
        /// </summary>
        public int RegisterNewLicense()
        {
            licensing.Registration oReg = new licensing.Registration();
            oReg.Url = m_WSUrl;
            try
            {
                string result = oReg.NewLicenseExist(m_LicenseKey);
                if (result == string.Empty) return 0;
                return PrepaidRegister(result);
            }
            catch (Exception)
            {
                return 0;
            }
        }
        public int GetCurrentLicense()
        {
            licensing.Registration oReg = new licensing.Registration();
            oReg.Url = m_WSUrl;
            try
            {
                // Returns the service's package ID, or -1 on any failure.
                int packageId = oReg.GetLicenseSoftwarePackageID(m_LicenseKey);
                if (packageId != -1) return packageId;
                return -1;
            }
            catch (Exception)
            {
                return -1;
            }
        }
        public DataSet GetSubscriptionPrices()
        {
            licensing.Registration oReg = new licensing.Registration();
            oReg.Url = m_WSUrl;
            try
            {
                // Returns null when the service cannot be reached.
                return oReg.GetPrices();
            }
            catch (Exception)
            {
                return null;
            }
        }
        public int CreateNewSubscription(string customerName, int licenseType, decimal amountPaid)
        {
            licensing.Registration oReg = new licensing.Registration();
            oReg.Url = m_WSUrl;
            try
            {
                // Returns the service's result, or -1 on any failure.
                return oReg.CreateNewSubscription(m_LicenseKey, customerName, licenseType, amountPaid);
            }
            catch (Exception)
            {
                return -1;
            }
        }
        /// <summary>
        /// Throws for an exhausted plain pack (e.g. 100 purchased, 100 used), then for an install
        /// trial that has ended with nothing purchased.
        /// </summary>
        private void CheckValidPurchased()
        {
            if (m_Purchased > 0 & m_PurchasedUsed >= m_Purchased && !m_isYearlyLicense && !m_isDealerKey && !m_isTelretia100Key && !m_isTwoWeekTrial)
            {
                throw new Exception("No weighings can be done at this moment, please purchase more weighings in order to continue!" +
                    "\r\n\r\nPlease visit www.vendor.example or call 1-800-555-0100.");
            }
            if (!IsTrialAndNotPurchased && m_Purchased == 0)
            {
                throw new Exception("Your trial period is expired, please purchase weighings in order to continue!" +
                    "\r\n\r\nPlease visit www.vendor.example or call 1-800-555-0100.");
            }
        }
        /// <summary>
        /// Order matters: key presence, then record existence (which may create it), then the
        /// expiry checks that rely on the loaded fields.
        /// </summary>
        private void CheckValidLicense()
        {
            CheckLicenseKey();
            CheckLicenseDetails();
            CheckTrialExpired();
        }
        /// <summary>
        /// Each kind has its own limit, judged on m_DayCount as last saved by WeighingDone rather
        /// than on today's date.
        /// </summary>
        private void CheckTrialExpired()
        {
            if (m_Purchased == 0 && DateTime.Now.Subtract(m_InstallDate).TotalDays > 14) throw new Exception("Your trial period is expired, please purchase weighings in order to continue!" +
                "\r\n\r\nPlease visit www.vendor.example or call 1-800-555-0100.");
            if (m_isYearlyLicense && AvailableYearlyWeighings <= 0) throw new Exception("Your license is expired, please purchase weighings in order to continue!");
            if (m_isDealerKey && m_DayCount > 30) throw new Exception("Your dealer key is expired, please purchase weighings in order to continue!" +
                "\r\n\r\nPlease visit www.vendor.example or call 1-800-555-0100.");
            if (m_isTwoWeekTrial && m_DayCount > 14) throw new Exception("Your two week trial is expired, please purchase weighings in order to continue!" +
                "\r\n\r\nPlease visit www.vendor.example or call 1-800-555-0100.");
            // A 100 key ends after 30 days or once used exceeds purchased; used equal to purchased
            // still passes this check.
            if (m_isTelretia100Key && (m_DayCount > 30 || m_PurchasedUsed > m_Purchased)) throw new Exception("Your Telretia 100/1 Month key is expired, please purchase weighings in order to continue!" +
                "\r\n\r\nPlease visit www.vendor.example or call 1-800-555-0100.");
        }
        /// <summary>
        /// Reports the remaining time as a thrown exception whose message is the warning; it
        /// returns normally only when no warning applies. A dealer key at day 12 gives "18 day(s)".
        /// </summary>
        public void CheckTrialPeriod()
        {
            if (m_isDealerKey && m_DayCount < 30) 
            {
                Int32 days = 30 - Convert.ToInt32(m_DayCount);
                throw new Exception("Your dealer key will expire in " + days.ToString("#0") + " day(s)!");
            }
            if (m_isTelretia100Key && m_DayCount < 30)
            {
                Int32 days = 30 - Convert.ToInt32(m_DayCount);
                throw new Exception("Your Telretia 100 key will expire in " + days.ToString("#0") + " day(s) or in " + (m_Purchased - m_PurchasedUsed).ToString() + " weighings!");
            }
            if (m_isTwoWeekTrial && m_DayCount < 14)
            {
                Int32 days = 14 - Convert.ToInt32(m_DayCount);
                throw new Exception("Your two week trial will expire in " + days.ToString("#0") + " day(s)!");
            }
            // The remaining days are formatted "#0", which rounds, e.g. 3.6 days shows as "4".
            if (m_Purchased == 0 && DateTime.Now.Subtract(m_InstallDate).TotalDays < 14) throw new Exception("Your trial period will expire in " + m_InstallDate.AddDays(14).Subtract(DateTime.Now).TotalDays.ToString("#0") + " day(s)!");
        }
        private void CheckLicenseKey()
        {
            if(string.IsNullOrEmpty(m_DBLicense.Value)) throw new Exception("This database cannot be used because the license is missing!");
        }
        /// <summary>
        /// An empty record alongside existing orders throws; an empty record with no orders is
        /// treated as a new database and registered.
        /// </summary>
        private void CheckLicenseDetails()
        {
            if (string.IsNullOrEmpty(m_DBLicense.Remarks))
            {
                if (DBAccess.GetCount("Orders", string.Empty) > 0) throw new Exception("Invalid database license (registration information changed)!");
                RegisterNewDatabase();
            }
        }
        /// <summary>
        /// Only re-saves the current values, which also reloads them; CheckDealerLicense below does
        /// the same.
        /// </summary>
        private void CheckYearlyLicense()
        {
            SaveRegistrationInfo(m_isYearlyLicense, m_DayCount, m_isDealerKey, m_isTelretia100Key, m_isTwoWeekTrial);
        }
        private void CheckDealerLicense()
        {
            SaveRegistrationInfo(m_isYearlyLicense, m_DayCount, m_isDealerKey, m_isTelretia100Key, m_isTwoWeekTrial);
        }
        /// <summary>
        /// Writes the first record: key, install and last-weighing date both now, then four zero
        /// counts. With seven fields it loads as an install trial with no kind code.
        /// </summary>
        private void RegisterNewDatabase()
        {
            m_DBLicense.Remarks = m_Encryptor.Encrypt(
                m_DBLicense.Value + "|" + 
                Convert.ToString(DateTime.Now, CultureInfo.InvariantCulture) + "|" + 
                Convert.ToString(DateTime.Now, CultureInfo.InvariantCulture) + 
                "|0|0|0|0");
            m_DBLicense.Write();
            LoadRegistrationInfo();
        }
        /// <summary>
        /// Stores an encrypted "true" or "false" in ValueEx and writes the setting immediately.
        /// </summary>
        private void WriteOnHoldData(bool onHold)
        {
            if (onHold) m_DBLicense.ValueEx = m_Encryptor.Encrypt("true");
            else m_DBLicense.ValueEx = m_Encryptor.Encrypt("false");
            m_DBLicense.Write();
        }
        private bool ReadOnHoldData()
        {
            // Re-reads the setting and replaces m_DBLicense. An empty ValueEx, or one that
            // decrypts to anything but "true", gives false.
            m_DBLicense = DBAccess.GetAppSetting("DBLicense", string.Empty, null, null, null);
            string isOnhold = "";
            if (m_DBLicense.ValueEx == string.Empty) return false;
            else
            {
                 isOnhold = m_Encryptor.Decrypt(m_DBLicense.ValueEx);
                 if (isOnhold == "true") return true; else return false;
            }
        }
        /// <summary>
        /// Record fields: 0 key, 1 install date, 2 last weighing date, 3 last weighing number, 4
        /// weighing count, 5 purchased, 6 used, 7 kind code (1 yearly, 2 dealer, 3 100 key, 4
        /// two-week), 8 day count, 9 register date.
        /// </summary>
        private void LoadRegistrationInfo()
        {
            try
            {
                m_DBLicense = DBAccess.GetAppSetting("DBLicense", string.Empty, null, null, null);
                string[] dbLicenseInfo = (m_Encryptor.Decrypt(m_DBLicense.Remarks)).Split('|');
                m_LicenseKey = dbLicenseInfo[0];
                m_InstallDate = Convert.ToDateTime(dbLicenseInfo[1], CultureInfo.InvariantCulture);
                m_LastWeighingDate = Convert.ToDateTime(dbLicenseInfo[2], CultureInfo.InvariantCulture);
                m_LastWeighingNo = Convert.ToInt32(dbLicenseInfo[3]);
                m_WeighingsCount = Convert.ToInt32(dbLicenseInfo[4]);
                m_Purchased = Convert.ToInt32(dbLicenseInfo[5]);
                m_PurchasedUsed = Convert.ToInt32(dbLicenseInfo[6]);
                // A seven-field record leaves the kind flags, m_DayCount and m_RegisterDate as
                // they already were in the fields, not reset.
                if (dbLicenseInfo.Length > 8)
                {
                    m_isYearlyLicense = Convert.ToBoolean(dbLicenseInfo[7] == "1");
                    m_isDealerKey = Convert.ToBoolean(dbLicenseInfo[7] == "2");
                    m_isTelretia100Key = Convert.ToBoolean(dbLicenseInfo[7] == "3");
                    m_isTwoWeekTrial = Convert.ToBoolean(dbLicenseInfo[7] == "4");
                    m_DayCount = Convert.ToInt32(dbLicenseInfo[8]);
                    // The register date is read only when exactly ten fields are present.
                    if (dbLicenseInfo.Length == 10) m_RegisterDate = Convert.ToDateTime(dbLicenseInfo[9], CultureInfo.InvariantCulture);
                }
            }
            catch (Exception)
            {
                // Decrypt, index or parse failures all surface as this one message, and the
                // original exception is discarded.
                throw new Exception("An error has ocurred trying to read registration details!");
            }
        }
        /// <summary>
        /// The else-if order decides which kind is written when several flags are set: yearly, then
        /// dealer, then two-week, then 100 key.
        /// </summary>
        private void SaveRegistrationInfo(bool isYearlyLicense,int dayCount, bool isDealerKey, bool isTelretia100Key, bool isTwoWeekTrial)
        {
            // A record without a register date takes the install date, so day counts start from
            // installation.
            if (m_RegisterDate == DateTime.MinValue) m_RegisterDate = m_InstallDate;
            if (isYearlyLicense)
            {
                m_DBLicense.Remarks = m_Encryptor.Encrypt(
                                        m_LicenseKey + "|" + 
                                        m_InstallDate.ToString(CultureInfo.InvariantCulture) + "|" + 
                                        m_LastWeighingDate.ToString(CultureInfo.InvariantCulture) + "|" + 
                                        m_LastWeighingNo.ToString() + "|" +
                                        m_WeighingsCount.ToString() + "|" +
                                        m_Purchased.ToString() + "|" + 
                                        m_PurchasedUsed.ToString() + "|1|" +
                                        dayCount.ToString() + "|" +
                                        m_RegisterDate.ToString(CultureInfo.InvariantCulture));
            }
            else if (isDealerKey)
            {
                m_DBLicense.Remarks = m_Encryptor.Encrypt(
                                       m_LicenseKey + "|" +
                                       m_InstallDate.ToString(CultureInfo.InvariantCulture) + "|" +
                                       m_LastWeighingDate.ToString(CultureInfo.InvariantCulture) + "|" +
                                       m_LastWeighingNo.ToString() + "|" +
                                       m_WeighingsCount.ToString() + "|" +
                                       m_Purchased.ToString() + "|" +
                                       m_PurchasedUsed.ToString() + "|2|" +
                                       dayCount.ToString() + "|" +
                                       m_RegisterDate.ToString(CultureInfo.InvariantCulture));
            }
            else if (isTwoWeekTrial)
            {
                m_DBLicense.Remarks = m_Encryptor.Encrypt(
                                        m_LicenseKey + "|" +
                                        m_InstallDate.ToString(CultureInfo.InvariantCulture) + "|" +
                                        m_LastWeighingDate.ToString(CultureInfo.InvariantCulture) + "|" +
                                        m_LastWeighingNo.ToString() + "|" +
                                        m_WeighingsCount.ToString() + "|" +
                                        m_Purchased.ToString() + "|" +
                                        m_PurchasedUsed.ToString() + "|4|" +
                                        dayCount.ToString() + "|" +
                                        m_RegisterDate.ToString(CultureInfo.InvariantCulture));
            }

            else if (isTelretia100Key)
            {
                m_DBLicense.Remarks = m_Encryptor.Encrypt(
                                        m_LicenseKey + "|" +
                                        m_InstallDate.ToString(CultureInfo.InvariantCulture) + "|" +
                                        m_LastWeighingDate.ToString(CultureInfo.InvariantCulture) + "|" +
                                        m_LastWeighingNo.ToString() + "|" +
                                        m_WeighingsCount.ToString() + "|" +
                                        m_Purchased.ToString() + "|" +
                                        m_PurchasedUsed.ToString() + "|3|" +
                                        dayCount.ToString() + "|" +
                                        m_RegisterDate.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                // A plain pack writes only seven fields, so no kind code, day count or register
                // date is stored.
                m_DBLicense.Remarks = m_Encryptor.Encrypt(
                                        m_LicenseKey + "|" + 
                                        m_InstallDate.ToString(CultureInfo.InvariantCulture) + "|" + 
                                        m_LastWeighingDate.ToString(CultureInfo.InvariantCulture) + "|" +
                                        m_LastWeighingNo.ToString() + "|" +
                                        m_WeighingsCount.ToString() + "|" +
                                        m_Purchased.ToString() + "|" +
                                        m_PurchasedUsed.ToString());
            }
            m_DBLicense.Write();
            // Reloading makes the fields match the stored text, e.g. invariant-culture dates keep
            // whole seconds only.
            LoadRegistrationInfo();
        }
        /// <summary>
        /// Runs on the background thread started by WeighingDone and reports the key, the current
        /// time, m_OrdersCount and the version; any failure is ignored.
        /// </summary>
        private void UpdateWeighingsDone()
        {
            string version = "N/A";
            try
            {
                version = string.Format("{0}.{1}", Assembly.GetExecutingAssembly().GetName().Version.Major, Assembly.GetExecutingAssembly().GetName().Version.Minor);
                licensing.Registration oReg = new licensing.Registration();
                oReg.Url = m_WSUrl;
                oReg.WeighingDone(m_Encryptor.Encrypt(
                                    m_LicenseKey + "|" + 
                                    DateTime.Now.ToString(CultureInfo.InvariantCulture) + "|" + 
                                    m_OrdersCount.ToString() + "|" +  
                                    version));
            }
            catch (Exception) { }
        }
    }
}
