/*
 * Decides at start-up whether the application may run, using an encrypted License.lic next to the
 * executable and a remote registration client. The constructor builds an encrypted system id from
 * the app name and WMI hardware values. ValidateApplication then calls CheckRegistrationFiles,
 * which creates License.lic from a License.key file or a dialog when it is absent, decrypts it
 * into m_FileContentSystemInfo and compares it with that id. It then renews, converts, registers
 * or rejects depending on days left. Most later members index into that field array, so
 * ValidateApplication must run first.
 */
#region using directives

using System;
using System.Text;
using System.IO;
using System.Data;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using System.Management;
using System.Collections;
using System.Security.Cryptography;
using System.Globalization;

using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using licensing = TelreTia.Common.Updater.licensing;

using TelreTia.Common.Cryptography;

using TelreTia.Common.AppManagement.Properties;

using ManagerLibrary = TelreTia.Common.BusinessObjects.BOLibrary;
#endregion

namespace TelreTia.Common.AppManagement
{
    public class LicenseManager
    {
        #region Class member declarations
        /// <summary>
        /// Starts true; while true, CheckRegistrationFiles shows the key dialog only once the trial
        /// days since install have passed.
        /// </summary>
        private bool m_TrialMode = true;
        private string m_AppName = string.Empty;
        private string m_ComputerOwner = string.Empty;
        private string m_HDDType = string.Empty;
        private string m_HDDSignature = string.Empty;
        private string m_ProcID = string.Empty;
        private string m_SystemID = string.Empty;
        private int m_TrialDays;
        private string m_LicensedTo = string.Empty;
        private DateTime m_EndLicenseDate;
        /// <summary>
        /// Whole days left, set in ValidateApplication or after a renewal; CanRegister and CanRenew
        /// test its range.
        /// </summary>
        private int m_ExpireDays = 0;
        /// <summary>
        /// Full path of License.lic, set by CheckRegistrationFiles; other methods delete or rewrite
        /// this path.
        /// </summary>
        private string m_FileName = string.Empty;
        /// <summary>
        /// Decrypted License.lic split on '|': 0-4 are the system id parts (app, owner, disk type,
        /// disk signature, processor id), 5 the install date as yyyyMMdd, 6 the licensed days and 7
        /// the key; after registration, client details follow with the system-info hash at 14. Null
        /// until CheckRegistrationFiles has read the file.
        /// </summary>
        private string[] m_FileContentSystemInfo;
        private string m_FileContent = string.Empty;
        /// <summary>
        /// Set from the dialog or by ForceRegister; it sends ValidateApplication to
        /// RegisterApplicationNew.
        /// </summary>
        private bool m_RegisterNow = false;
        /// <summary>
        /// Raw License.key content with dashes and spaces removed; it is ';'-separated, with the
        /// key in the third field.
        /// </summary>
        private string licenseFileContent = string.Empty;
        private bool m_ForceRegister = false;
        private bool m_ForceRenew = false;
        private LicenseAction m_LastLicenseAction = LicenseAction.None;
        /// <summary>
        /// Last app setting read or written. The same setting name holds the EU licence type in
        /// Value and the on-hold flag in ValueEx.
        /// </summary>
        private AppSetting m_DBLicenseDetails;
        #endregion

        #region Class constructor
        public LicenseManager()
        {
            try
            {
                // Takes the text before the first dot of the domain's friendly name and drops
                // spaces, so "My App.exe" gives "MyApp". This name is compared with fixed names
                // here and in CheckRegistrationFiles.
                m_AppName = AppDomain.CurrentDomain.FriendlyName.Split('.')[0].ToString().Replace(" ", "");

                // One application name gets a 7-day trial; all others get 30.
                if (m_AppName == "TelretiaEU") TrialDays = 7;
                else TrialDays = 30;

                // Each WMI read falls back to "N/A" on failure, so one unavailable class does not
                // stop the id from being built.
                try { m_ComputerOwner = GetSystemValue("Win32_ComputerSystem", "PrimaryOwnerName"); }
                catch { m_ComputerOwner = "N/A"; }

                try { m_HDDType = GetSystemValue("Win32_DiskDrive", "Caption"); }
                catch { m_HDDType = "N/A"; }
                
                try { m_HDDSignature = GetSystemValue("Win32_DiskDrive", "Signature"); }
                catch { m_HDDSignature = "N/A"; }
                
                try { m_ProcID = GetSystemValue("Win32_Processor", "ProcessorId"); }
                catch { m_ProcID = "N/A"; }

                // Field order matters: CheckRegistrationFiles decrypts this id and compares parts
                // 0, 2 and 4 (app, disk type, processor id) with the licence file.
                m_SystemID = new Encryptor().Encrypt(m_AppName + "|" + m_ComputerOwner + "|" + m_HDDType + "|" + m_HDDSignature + "|" + m_ProcID);
            }
            catch (Exception ex)
            {
                // Any failure is only shown in a message box; the object is still created with
                // whatever fields were set before it.
                MessageBox.Show(ex.ToString());
            }            
        }
        #endregion

        public bool TrialMode
        {
            get
            {
                return m_TrialMode;
            }
            set
            {
                m_TrialMode = value;
            }
        }
        public int TrialDays
        {
            get
            {
                return m_TrialDays;
            }
            set
            {
                m_TrialDays = value;
            }
        }
        public string SystemID
        {
            get
            {
                return m_SystemID;
            }
        }
        public DateTime EndLicenseDate
        {
            get
            {
                return m_EndLicenseDate;
            }
            set
            {
                m_EndLicenseDate = value;
            }
        }
        public string LicensedTo
        {
            get
            {                
                return m_LicensedTo;
            }
            set
            {
                m_LicensedTo = value;
            }
        }
        public int ExpireDays
        {
            get
            {
                return m_ExpireDays;
            }
            set
            {
                m_ExpireDays = value;
            }
        }
        public string LicenseKey
        {
            get
            {
                // Field 7 is shown as five dash-separated groups; it needs at least 32 characters
                // or GetKeyFormated throws.
                return (m_FileContentSystemInfo == null ? "Not registered!" : GetKeyFormated(m_FileContentSystemInfo[7]));
            }
        }
        public bool CanRegister
        {
            get
            {
                try
                {
                    // True when 0 to 5 days remain or the key is all zeros. The | and & operators
                    // don't short-circuit, so the key is read even when the day test already
                    // passed; with no file loaded that throws and the getter returns false.
                    return ((m_ExpireDays >= 0 & m_ExpireDays <= 5) | string.IsNullOrEmpty(m_FileContentSystemInfo[7].Replace("0", string.Empty)));
                }
                catch
                {
                    return false;
                }
            }
        }
        public bool CanRenew
        {
            get
            {
                try
                {
                    // The window is 365 days under a debugger and 90 otherwise. With ExpireDays at
                    // 60 the result is true, and at 120 it is false outside a debugger.
                    int renewdays = Debugger.IsAttached ? 365 : 90;
                    return (m_ExpireDays >= 0 & m_ExpireDays <= renewdays);
                }
                catch
                {
                    return false;
                }
            }
        }
        public bool LicenseOnHold
        {
            get
            {
                licensing.Registration regSvr = new licensing.Registration();
                string content = null;
                try
                {
                    TextReader tr = new StreamReader("License.config");
                    content = tr.ReadToEnd();
                    tr.Close();
                }
                catch
                {
                }
                // When License.config can be read from the current directory, its whole text
                // becomes the service URL; otherwise a built-in URL is used. Every member that
                // calls the service repeats this step.
                regSvr.Url = (content != null ? content : "http://registration.example/licenses/registration.asmx");
                string registerLevel = "N/A";
                try
                {
                    // The running assembly's major.minor version, sent along with the key.
                    registerLevel = string.Format("{0}.{1}", Assembly.GetExecutingAssembly().GetName().Version.Major, Assembly.GetExecutingAssembly().GetName().Version.Minor);
                    Encryptor en = new Encryptor("ENCRYPTION_KEY_PLACEHOLDER");
                    string regKey = LicenseKey.Replace("-", "");
                    // An all-zero (unregistered) key is never on hold, and the service is not
                    // called.
                    if (string.IsNullOrEmpty(regKey.Replace("0", string.Empty))) return false;

                    // Before the status query, the key, the current time in invariant format and
                    // the version are joined with '|', encrypted and sent.
                    regSvr.UpdateDateAndVersion(en.Encrypt(regKey + "|" + DateTime.Now.ToString(CultureInfo.InvariantCulture) + "|" + registerLevel));
                    bool checkOnHold = regSvr.OnHold(regKey);
                    // Caches the answer for this machine so it can be used when the service can't
                    // be reached.
                    WriteOnHoldData(checkOnHold);
                    return checkOnHold;
                }
                catch (Exception ex)
                {
                    // Any failure, including a service error, falls back to the cached value; with
                    // nothing cached, that is false.
                    return ReadOnHoldData();
                }
            }
        }
        public bool LicenseIW8Enabled
        {
            get
            {
                licensing.Registration regSvr = new licensing.Registration();
                string content = null;
                try
                {
                    TextReader tr = new StreamReader("License.config");
                    content = tr.ReadToEnd();
                    tr.Close();
                }
                catch
                {
                }
                regSvr.Url = (content != null ? content : "http://registration.example/licenses/registration.asmx");

                try
                {
                    string regKey = LicenseKey.Replace("-", "");
                    // Any failure, including an unreachable service, yields false.
                    return regSvr.IW8Enabled(regKey);
                }
                catch (Exception ex)
                {
                    return false;
                }
            }
        }
        public bool LicenseHazardousWasteEnabled
        {
            get
            {
                licensing.Registration regSvr = new licensing.Registration();
                string content = null;
                try
                {
                    TextReader tr = new StreamReader("License.config");
                    content = tr.ReadToEnd();
                    tr.Close();
                }
                catch
                {
                }
                regSvr.Url = (content != null ? content : "http://registration.example/licenses/registration.asmx");

                try
                {
                    string regKey = LicenseKey.Replace("-", "");
                    return regSvr.HazardousWasteEnabled(regKey);
                }
                catch (Exception ex)
                {
                    return false;
                }
            }
        }

        public bool CanConvertLicense
        {
            get
            {
                licensing.Registration regSvr = new licensing.Registration();
                string content = null;
                try
                {
                    // Unlike the other members, this one opens License.config only when the file
                    // exists.
                    if (new FileInfo("License.config").Exists)
                    {
                        TextReader tr = new StreamReader("License.config");
                        content = tr.ReadToEnd();
                        tr.Close();
                    }
                }
                catch
                {
                }
                regSvr.Url = content ?? "http://registration.example/licenses/registration.asmx";
                string registerLevel = "N/A";
                try
                {
                    registerLevel = string.Format("{0}.{1}", Assembly.GetExecutingAssembly().GetName().Version.Major, Assembly.GetExecutingAssembly().GetName().Version.Minor);
                    Encryptor en = new Encryptor("ENCRYPTION_KEY_PLACEHOLDER");
                    string regKey = LicenseKey.Replace("-", "");
                    if (string.IsNullOrEmpty(regKey.Replace("0", string.Empty))) return false;
                    // Fields 0-5 (system id parts and install date) are hashed by the library's
                    // GetHash; the service decides from that hash.
                    string hash = ManagerLibrary.LicenseManager.GetHash(string.Join("|", m_FileContentSystemInfo,0,6));

                    bool chkVal = regSvr.DoConvertLicense(hash);
                    return chkVal;
                }
                catch (Exception ex)
                {
                    return false;
                }
            }
        }
        public bool ForceRegister
        {
            get
            {
                return m_ForceRegister;
            }
            set
            {
                m_ForceRegister = value;
            }
        }
        public bool ForceRenew
        {
            get
            {
                return m_ForceRenew;
            }
            set
            {
                m_ForceRenew = value;
            }
        }
        public LicenseAction LastLicenseAction
        {
            get
            {
                return m_LastLicenseAction;
            }
            set
            {
                m_LastLicenseAction = value;
            }
        }

        #region Private Methods
        /// <summary>
        /// Runs SELECT * on the WMI class and returns the named property of the first instance that
        /// has it, as text. The result is null when that value is null, and an empty string when no
        /// instance has the property.
        /// </summary>
        private string GetSystemValue(string queryObject, string parameter)
        {
            ManagementObjectSearcher mos;

            int count = 0;
            ArrayList elements = new ArrayList();

            mos = new ManagementObjectSearcher("SELECT * FROM " + queryObject);

            foreach (ManagementObject mo in mos.Get())
            {
                count++;
                PropertyDataCollection moProperties = mo.Properties;
                foreach (PropertyData property in moProperties)
                {
                    if (property.Name == parameter) return (property.Value == null ? null : property.Value.ToString());
                }
            }

            return string.Empty;
        }
        internal string GetHash(string inValue)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            // Bytes are taken as ASCII, so non-ASCII characters are hashed as '?'. BitConverter
            // gives dash-separated uppercase hex, and removing the dashes leaves 32 characters.
            byte[] data = md5.ComputeHash(UTF8Encoding.ASCII.GetBytes(inValue));

            return BitConverter.ToString(data).Replace("-", String.Empty);
        }
        internal string GetKeyFormated(string str)
        {
            // Splits a 32-character key as 6-6-6-6-8; shorter input throws
            // ArgumentOutOfRangeException.
            return string.Format("{0}-{1}-{2}-{3}-{4}", str.Substring(0, 6), str.Substring(6, 6), str.Substring(12, 6), str.Substring(18, 6), str.Substring(24, 8));
        }
        internal bool ValidateApplication()
        {
            // For one culture and an application folder created before a fixed cutoff, the check
            // is skipped and true is returned.
            DateTime folderCreationDate = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).CreationTime;
            if (System.Globalization.CultureInfo.CurrentCulture.Name == "nb-NO" && folderCreationDate < new DateTime(2009, 5, 30)) return true;//Let go without license check for customers test copy

            try
            {
                // Fills m_FileContentSystemInfo; every step below depends on it.
                if (!CheckRegistrationFiles()) return false;
                double currentLicenseDays = Convert.ToDouble(m_FileContentSystemInfo[6]);

                // Field 5 is yyyyMMdd text, sliced into year, month and day.
                DateTime registrationDate = new DateTime(Convert.ToInt32(m_FileContentSystemInfo[5].Substring(0, 4)), Convert.ToInt32(m_FileContentSystemInfo[5].Substring(4, 2)), Convert.ToInt32(m_FileContentSystemInfo[5].Substring(6, 2)));
                double lastUsedDays = DateTime.Now.Subtract(registrationDate).TotalDays;

                EndLicenseDate = registrationDate.AddDays(currentLicenseDays);
                // With more than eight fields, field 9 and then field 8 are joined by " / ",
                // trimmed, and a trailing '/' is removed; shorter files leave the value empty.
                LicensedTo = (m_FileContentSystemInfo.GetUpperBound(0) > 7) ? m_FileContentSystemInfo[9] + (string.IsNullOrEmpty(m_FileContentSystemInfo[9]) ? string.Empty : " / ") + m_FileContentSystemInfo[8] : string.Empty;
                LicensedTo = LicensedTo.Trim().TrimEnd('/');
                // Convert.ToInt32 rounds: 30 licensed days with 24.6 days elapsed gives 5.4,
                // stored as 5.
                ExpireDays = Convert.ToInt32(currentLicenseDays - lastUsedDays);

                string[] sysIdSplit = new Encryptor().Decrypt(m_SystemID).Split('|');
                // In the last 7 days the licence is renewed online. A failed renewal is ignored
                // and the checks below still run.
                if (ExpireDays > 0 & ExpireDays <= 7)
                {
                    try
                    {
                        MessageBox.Show(Resources.LicenseRenewedWillExpireOn + @" " + RenewLicense().ToString("dd/MM/yyyy"), Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return true;
                    }
                    catch(Exception ex)
                    {

                    }
                }

                //Handling repeated convert for regular users
                if (CanConvertLicense)
                {
                    try
                    {
                        MessageBox.Show(Resources.LicenseRenewedWillExpireOn + @" " + ConvertLicense().ToString("dd/MM/yyyy"), Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return true;
                    }
                    catch (Exception ex)
                    {

                    }
                }

                // Expired with an all-zero key: the file is renamed with a timestamp suffix so the
                // next start builds a new one, and the throw ends in the warning below, returning
                // false.
                if (lastUsedDays > currentLicenseDays & string.IsNullOrEmpty(LicenseKey.Replace("-", string.Empty).Replace("0", string.Empty)))
                {
                    //Rename old file, so we can have states
                    if (File.Exists(m_FileName)) File.Move(m_FileName, m_FileName + "." + DateTime.Now.ToString("yyyyMMddHHmmss"));

                    throw new Exception(Resources.LicenseExpired);
                }

                // Expired but with a key: an online renewal is tried. If it throws, the catch
                // below shows its message and returns false.
                if (lastUsedDays > currentLicenseDays & !m_RegisterNow)
                {
                    MessageBox.Show(Resources.LicenseRenewedWillExpireOn + @" " + RenewLicense().ToString("dd/MM/yyyy"), Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }

                if (m_RegisterNow) return RegisterApplicationNew(DateTime.Now);


                UpdateLastUsed();

                return true;
            }
            catch (Exception ex)
            {
                // Every failure, including those from CheckRegistrationFiles, ends here as a
                // warning and false.
                MessageBox.Show(ex.Message, "Licensing error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
        }
        /// <summary>
        /// Asks the service to renew using encrypted fields 0 and 14. The decrypted reply is a
        /// hash, and the new end date is the day after field 5's date whose hash of field 14 plus
        /// yyyyMMdd matches it.
        /// </summary>
        public DateTime RenewLicense()
        {
            EncryptorEx encryptor = new EncryptorEx();
            licensing.Registration regSvr = new licensing.Registration();

            string content = null;
            try
            {
                TextReader tr = new StreamReader("License.config");
                content = tr.ReadToEnd();
                tr.Close();
            }
            catch
            {
            }
            regSvr.Url = (content != null ? content : "http://registration.example/licenses/registration.asmx");
            try
            {
                string verificationHash = encryptor.Decrypt(regSvr.RenewLicense(encryptor.Encrypt(m_FileContentSystemInfo[0]), encryptor.Encrypt(m_FileContentSystemInfo[14])));
                DateTime rDate = new DateTime(Convert.ToInt32(m_FileContentSystemInfo[5].Substring(0, 4)), Convert.ToInt32(m_FileContentSystemInfo[5].Substring(4, 2)), Convert.ToInt32(m_FileContentSystemInfo[5].Substring(6, 2)));

                DateTime newLicenseDate = rDate;
                int newLicenseDays = 0;
                // Tries up to 50001 consecutive days. A match on the 365th day after field 5's
                // date gives newLicenseDays 365 and sets EndLicenseDate to that day; with no
                // match, newLicenseDays stays 0.
                for (int trycount = 0; trycount <= 50000; trycount++)
                {
                    newLicenseDate = newLicenseDate.AddDays(1.0);
                    if (ManagerLibrary.LicenseManager.GetHash(m_FileContentSystemInfo[14] + newLicenseDate.ToString("yyyyMMdd")) == verificationHash)
                    {
                        newLicenseDays = newLicenseDate.Subtract(rDate).Days;
                        EndLicenseDate = newLicenseDate;
                        ExpireDays = (int)newLicenseDate.Subtract(DateTime.Now).TotalDays;
                        break;
                    }
                }

                //Securing the new end date into existing file
                m_FileContentSystemInfo[6] = newLicenseDays.ToString();
                // The array, with field 6 now holding the new day count, is re-encrypted and
                // overwrites License.lic, so the next ValidateApplication computes the new expiry.
                TextWriter tw = new StreamWriter(m_FileName);
                tw.WriteLine(new Encryptor().Encrypt(string.Join("|", m_FileContentSystemInfo)));
                tw.Close();

                m_LastLicenseAction = LicenseAction.Renewed;

                UpdateLastUsed();

                return newLicenseDate;
            }
            catch (Exception ex)
            {
                // Only a service error containing this exact text maps to CannotRenewLicense; any
                // other failure, including a file write error, gives the generic message.
                if (ex.Message.Contains("Your license is not valid for renewal, please contact you dealer!"))
                {
                    throw new Exception(Resources.CannotRenewLicense);
                }
                else
                {
                    throw new Exception(Resources.ErrorRenewLicense1 + "\r\n" + Resources.ErrorRenewLicense2);
                }
            }
        }
        /// <summary>
        /// Follows the same steps as RenewLicense, but through the service's convert call; it also
        /// records the action as Renewed.
        /// </summary>
        public DateTime ConvertLicense()
        {
            EncryptorEx encryptor = new EncryptorEx();
            licensing.Registration regSvr = new licensing.Registration();

            string content = null;
            try
            {
                TextReader tr = new StreamReader("License.config");
                content = tr.ReadToEnd();
                tr.Close();
            }
            catch
            {
            }
            regSvr.Url = (content != null ? content : "http://registration.example/licenses/registration.asmx");
            try
            {
                string verificationHash = encryptor.Decrypt(regSvr.ConvertLicense(encryptor.Encrypt(m_FileContentSystemInfo[0]), encryptor.Encrypt(m_FileContentSystemInfo[14])));
                DateTime rDate = new DateTime(Convert.ToInt32(m_FileContentSystemInfo[5].Substring(0, 4)), Convert.ToInt32(m_FileContentSystemInfo[5].Substring(4, 2)), Convert.ToInt32(m_FileContentSystemInfo[5].Substring(6, 2)));

                DateTime newLicenseDate = rDate;
                int newLicenseDays = 0;
                for (int trycount = 0; trycount <= 50000; trycount++)
                {
                    newLicenseDate = newLicenseDate.AddDays(1.0);
                    if (ManagerLibrary.LicenseManager.GetHash(m_FileContentSystemInfo[14] + newLicenseDate.ToString("yyyyMMdd")) == verificationHash)
                    {
                        newLicenseDays = newLicenseDate.Subtract(rDate).Days;
                        EndLicenseDate = newLicenseDate;
                        ExpireDays = (int)newLicenseDate.Subtract(DateTime.Now).TotalDays;
                        break;
                    }
                }

                //Securing the new end date into existing file
                m_FileContentSystemInfo[6] = newLicenseDays.ToString();
                TextWriter tw = new StreamWriter(m_FileName);
                tw.WriteLine(new Encryptor().Encrypt(string.Join("|", m_FileContentSystemInfo)));
                tw.Close();

                m_LastLicenseAction = LicenseAction.Renewed;

                UpdateLastUsed();

                return newLicenseDate;
            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("Your license is not valid for conversion, please contact you dealer!"))
                {
                    throw new Exception(Resources.CannotRenewLicense);
                }
                else
                {
                    throw new Exception(Resources.ErrorRenewLicense1 + "\r\n" + Resources.ErrorRenewLicense2);
                }
            }
        }
        private void UpdateLastUsed()
        {
        }
        private bool RegisterApplication(DateTime lastUsedDate)
        {
            RegistrationForm regForm = new RegistrationForm();
            regForm.Message = Resources.AppRegistration;
            regForm.Text = AppDomain.CurrentDomain.FriendlyName.Split('.')[0];
            regForm.SystemID = m_FileContent;
            regForm.LastFieldCreationDate = lastUsedDate;
            try
            {
                regForm.UserName = licenseFileContent.Split(';')[0];
                regForm.UserCompany = licenseFileContent.Split(';')[1];
            }
            catch
            {
            }

            if (regForm.ShowDialog() == DialogResult.Cancel) return false;
            else
            {
                UpdateLastUsed();
                return true;
            }
        }
        /// <summary>
        /// Registers online in three steps. First, the key must be known to the service for this
        /// app and system hash. Then the client is registered, and its RegistrationKey is matched
        /// against hashes of the system hash plus each day after field 5's date. The matching day
        /// fixes the licensed day count.
        /// </summary>
        private bool RegisterApplicationNew(DateTime lastUsedDate)
        {
            try
            {
                EncryptorEx encryptor = new EncryptorEx();
                licensing.Registration regSvr = new licensing.Registration();
                string content = null;
                try
                {
                    TextReader tr = new StreamReader("License.config");
                    content = tr.ReadToEnd();
                    tr.Close();
                }
                catch
                {
                }
                regSvr.Url = (content != null ? content : "http://registration.example/licenses/registration.asmx");
                string regKey = LicenseKey.Replace("-", string.Empty);
                // The hash of fields 0-5 identifies this machine and install to the service.
                string licenseSystemInfoHash = ManagerLibrary.LicenseManager.GetHash(string.Join("|",m_FileContentSystemInfo,0,6));

                //Check to see if given License Form exist on server
                System.Data.DataTable ds = regSvr.GetLicenseInfo(encryptor.Encrypt(m_AppName), encryptor.Encrypt(regKey), encryptor.Encrypt(licenseSystemInfoHash));
                // An unknown key ends in the catch below, which deletes License.lic.
                if (ds == null || ds.Rows.Count == 0) throw new Exception("Invalid license key!");


                System.Data.DataTable clientData = new System.Data.DataTable();
                EncryptorEx enc = new EncryptorEx();
                string registrationKey = string.Empty;
                DataSet result = regSvr.RegisterExistingClient(enc.Encrypt(m_AppName), string.Empty, string.Empty, enc.Encrypt(m_FileContentSystemInfo[7].ToString()), enc.Encrypt(licenseSystemInfoHash), enc.Encrypt(string.Join("|", m_FileContentSystemInfo)));
                if (result == null) throw new Exception("Invalid license key");
                clientData = result.Tables[0];
                // Only the first row's RegistrationKey is used.
                if (clientData != null) registrationKey = clientData.Rows[0]["RegistrationKey"].ToString();


                DateTime rDate = new DateTime(Convert.ToInt32(m_FileContentSystemInfo[5].Substring(0, 4)), Convert.ToInt32(m_FileContentSystemInfo[5].Substring(4, 2)), Convert.ToInt32(m_FileContentSystemInfo[5].Substring(6, 2)));

                DateTime newLicenseDate = rDate;
                for (int trycount = 0; trycount <= 50000; trycount++)
                {
                    newLicenseDate = newLicenseDate.AddDays(1.0);
                    if (ManagerLibrary.LicenseManager.GetHash(licenseSystemInfoHash + newLicenseDate.ToString("yyyyMMdd")) == registrationKey)
                    {
                        int newLicenseDays = newLicenseDate.Subtract(rDate).Days;

                        string licenseFileName = AppDomain.CurrentDomain.BaseDirectory + "License.lic";

                        //Check to see if License has also expired locally
                        if (lastUsedDate.Subtract(rDate).TotalDays > newLicenseDays)
                        {
                            // When more days have passed since field 5's date than the licensed
                            // count allows, the licence file is removed and the application is
                            // told to exit.
                            MessageBox.Show(Resources.LicenseExpired, Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                            if (File.Exists(licenseFileName)) File.Delete(licenseFileName);
                            Application.Exit();
                            return false;
                        }
                        else
                        {
                            if (File.Exists(licenseFileName)) File.Delete(licenseFileName);

                            // Rebuilds License.lic from the current fields, plus an empty field
                            // and client details from the service, ending with the system hash.
                            m_FileContentSystemInfo[6] = newLicenseDays.ToString();
                            string newLicenseContent = string.Join("|", m_FileContentSystemInfo)+"||" + ds.Rows[0]["ClientName"] + "|" + ds.Rows[0]["ClientCountry"] + "|" + ds.Rows[0]["ClientPhone"] + "|" + ds.Rows[0]["ClientFax"] + "|" + ds.Rows[0]["ClientAddress"] + "|" + licenseSystemInfoHash;
                            TextWriter tw = new StreamWriter(licenseFileName);
                            tw.WriteLine(new Encryptor().Encrypt(newLicenseContent));
                            tw.Close();


                            // creating license key file
                            string fileName = new DirectoryInfo(new FileInfo(licenseFileName).DirectoryName).Parent.FullName + "\\License.key";
                            try
                            {
                                // Writes License.key in the parent folder as name;address;key, the
                                // format GetLicenseFileContent and LicenseForm read. It is written
                                // only when none exists, and errors are ignored.
                                if (!(new FileInfo(fileName).Exists))
                                {
                                    TextWriter twlc = new StreamWriter(fileName);
                                    twlc.Write(ds.Rows[0]["ClientName"] + ";" + ds.Rows[0]["ClientAddress"] + ";" + regKey);
                                    twlc.Close();
                                }
                            }
                            catch { }





                            // Publishes the result through the shared library state and flags that
                            // a restart is needed for the new licence.
                            ManagerLibrary.LicenseManager.EndLicenseDate = newLicenseDate;
                            ManagerLibrary.LicenseManager.LicensedTo = ds.Rows[0]["ClientName"].ToString();
                            ManagerLibrary.LicenseManager.ExpireDays = Convert.ToInt32(newLicenseDays - lastUsedDate.Subtract(rDate).TotalDays);
                            BusinessObjects.BOLibrary.NewLicenseRestart = true;
                            m_LastLicenseAction = LicenseAction.Registered;

                            return true;
                        }
                    }
                }


                // Reached only when no day matched the registration key.
                UpdateLastUsed();
                return true;
            }
            catch (Exception ex)
            {
                // On any failure License.lic is deleted, so the next start takes the missing-file
                // path in CheckRegistrationFiles.
                if (File.Exists(m_FileName)) File.Delete(m_FileName);
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
        private bool CheckRegistrationFiles()
        {
            // Parts of the system id built in the constructor: app, owner, disk type, disk
            // signature and processor id.
            string[] sysIDSplit = new Encryptor().Decrypt(m_SystemID).Split('|');
            // The base folder's creation time serves as both install date and trial start.
            DateTime installDate = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).CreationTime;
            TextWriter tw = null;

            string applicationCode = string.Empty;
            if (m_AppName == "TelreTia") applicationCode = "0";//TelreTia
            else if (m_AppName == "DeviceManager") applicationCode = "1";//TelreTia device Manager
            else if (m_AppName == "Picker" | m_AppName == "TelreTiaPicker") applicationCode = "2";//TelreTia Picker
            else if (m_AppName == "TelreTiaLaboratory") applicationCode = "3";//TelreTia Laboratory
            else if (m_AppName == "TelreTiaGaldaria") applicationCode = "4";//TelreTia Galdaria
            else if (m_AppName == "TelreTiaTablet") applicationCode = "5";//TelreTia Tablet
            else if (m_AppName == "TelretiaEU") applicationCode = "0";//TelreTia EU

            //Check 'license.lic'
            m_FileName = AppDomain.CurrentDomain.BaseDirectory + "License.lic";
            // When the file is missing, silent registration is tried with the key from
            // License.key. Failing that, a key from the dialog or the key file is written into an
            // unregistered file.
            if (!File.Exists(m_FileName))
            {
                licenseFileContent = GetLicenseFileContent();
                LicenseForm licForm = new LicenseForm();
                // The form is prefilled with the third ';' field of the key file.
                licForm.LicenseFileContent = licenseFileContent;

                //Hvis viktig informasjon i license fil, prøv å registrer automatisk
                if (string.IsNullOrEmpty(licenseFileContent) || !SilentRegister(string.Join("|", sysIDSplit) + "|" + installDate.ToString("yyyyMMdd") + "|" + TrialDays.ToString() + "|" + licenseFileContent.Split(';')[2].Replace("\r\n",string.Empty)))
                {
                    // Silent registration was skipped or failed. An empty key file short-circuits
                    // before Split, but one with fewer than three fields throws out of this
                    // method.
                    string activationKey = string.Empty;
                    if (!m_ForceRegister)
                    {
                        // The dialog appears outside trial mode or once the trial is over, for
                        // example 31 days after install with 30 trial days. Otherwise the
                        // prefilled key and the checked RegisterNow default are used without
                        // showing it.
                        if (!TrialMode | DateTime.Now.Subtract(installDate).TotalDays > TrialDays)
                        {
                            if (licForm.ShowDialog() == DialogResult.Cancel) return false;
                        }
                        activationKey = licForm.LicenseKey;
                        m_RegisterNow = licForm.RegisterNow;
                    }
                    else
                    {
                        // Forced registration takes the key file's third field as it is, and
                        // throws if the file has fewer fields.
                        activationKey = licenseFileContent.Split(';')[2];
                        m_RegisterNow = true;
                    }

                    // The layout is the five system id parts, install date, trial days and key;
                    // this is the same layout SilentRegister receives.
                    tw = new StreamWriter(m_FileName);
                    tw.WriteLine(new Encryptor().Encrypt(string.Join("|", sysIDSplit) + "|" + installDate.ToString("yyyyMMdd") + "|" + TrialDays.ToString() + "|" + activationKey));
                    tw.Close();
                }
            }

            if (ForceRegister) m_RegisterNow = true;






            //Lese innholdet i 'license.lic'
            try
            {
                TextReader tr = new StreamReader(m_FileName);
                m_FileContent = tr.ReadToEnd();
                tr.Close();
            }
            catch (Exception ex)
            {
                throw new Exception(Resources.InvalidRegistration + "\r\n\r\n" + ex.ToString());
            }
            // Every later index into m_FileContentSystemInfo relies on this split.
            m_FileContentSystemInfo = new Encryptor().Decrypt(m_FileContent).Split('|');


            //Regner ut om poster matcher

            //Skipping system check for DEMO
            try
            {
                // On any machine whose name differs from the library's configured name, the
                // hardware comparison is skipped and the licence is accepted.
                if (Environment.MachineName.Trim() != ManagerLibrary.ComputerNameInRealEnvironment.Trim()) return true;
            }
            catch
            {

            }


            // Because & binds tighter than |, the licence is rejected when the app name differs,
            // or when both processor id and disk type differ; one hardware change alone passes.
            if (sysIDSplit[0] != m_FileContentSystemInfo[0] | sysIDSplit[4] != m_FileContentSystemInfo[4] & sysIDSplit[2] != m_FileContentSystemInfo[2])
            {
                // A disk type containing "virtual" on either side is accepted.
                if (sysIDSplit[2].ToLower().Contains("virtual") | m_FileContentSystemInfo[2].ToLower().Contains("virtual")) return true;
                throw new Exception(Resources.InvalidRegistration + "\r\n\r\nApplication: <" + sysIDSplit[0] + ">  -  <" + m_FileContentSystemInfo[0] + ">\r\nPID: <" + sysIDSplit[4] + ">  -  <" + m_FileContentSystemInfo[4] + ">\r\nHDD: <" + sysIDSplit[2] + ">  -  <" + m_FileContentSystemInfo[2] + ">");
            }
            return true;
        }
        private string GetLicenseFileContent()
        {
            string fileContent = string.Empty;
            try
            {
                // The relative path is resolved one level above the current directory.
                TextReader tr = new StreamReader("..\\License.key");
                fileContent = tr.ReadToEnd();
                tr.Close();
            }
            catch { }
            // Dashes and spaces are removed, so "ABC-DEF" becomes "ABCDEF".
            return fileContent.Replace("-", "").Replace(" ", "");
        }
        /// <summary>
        /// licenseInfo uses the License.lic layout. Any failure returns false.
        /// </summary>
        private bool SilentRegister(string licenseInfo)
        {
            DataTable ds = null;
            try
            {
                EncryptorEx encryptor = new EncryptorEx();

                licensing.Registration regSvr = new licensing.Registration();
                string content = null;
                try
                {
                    TextReader tr = new StreamReader("License.config");
                    content = tr.ReadToEnd();
                    tr.Close();
                }
                catch
                {
                }
                regSvr.Url = (content != null ? content : "http://registration.example/licenses/registration.asmx");


                // The key is field 7, and the system hash covers fields 0-5.
                string registrationKey = licenseInfo.Split('|')[7];
                string licenseSystemInfoHash = ManagerLibrary.LicenseManager.GetHash(string.Join("|", licenseInfo.Split('|'),0,6));
                ds = regSvr.RegisterExistingLicense(encryptor.Encrypt(m_AppName), encryptor.Encrypt(registrationKey), encryptor.Encrypt(licenseSystemInfoHash)).Tables[0];


                if (File.Exists(m_FileName)) File.Delete(m_FileName);
                string[] sysInfoSplit = licenseInfo.Split('|');
                // Licensed days are the whole days from field 5's date to the server's
                // RegistrationDate, plus ValidDaysCount. Registering 10.5 days after install with
                // 365 valid days gives 10 + 365 = 375.
                int newLicenseDays = Convert.ToInt32(Math.Floor(Convert.ToDateTime(ds.Rows[0]["RegistrationDate"]).Subtract(new DateTime(Convert.ToInt32(sysInfoSplit[5].Substring(0, 4)), Convert.ToInt32(sysInfoSplit[5].Substring(4, 2)), Convert.ToInt32(sysInfoSplit[5].Substring(6, 2)))).TotalDays)) + Convert.ToInt32(ds.Rows[0]["ValidDaysCount"]);

                // The trial-days field is swapped for the new count by text replacement, which
                // changes every matching "|days|" occurrence. Name, an empty field, country,
                // phone, fax, address and the hash are then appended.
                string fileContent = licenseInfo.Replace("|" + TrialDays.ToString() + "|", "|" + newLicenseDays.ToString() + "|") + "|" + ds.Rows[0]["Name"] + "||" + ds.Rows[0]["Country"] + "|" + ds.Rows[0]["Tel"] + "|" + ds.Rows[0]["Fax"] + "|" + ds.Rows[0]["Address"] + "|" + licenseSystemInfoHash;

                TextWriter tw = new StreamWriter(m_FileName);
                tw.WriteLine(new Encryptor().Encrypt(fileContent));
                tw.Close();
            }
            catch (Exception)
            {
                return false;
            }

            return ds != null;
        }
        public bool Register()
        {
            // Answering No keeps the current licence and returns true. Otherwise License.lic is
            // deleted and the full check runs again.
            if (MessageBox.Show(Resources.ThisWillRemoveLicense, Resources.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return true;
            if (File.Exists(m_FileName)) File.Delete(m_FileName);            
            return ValidateApplication();
        }
        public TelretiaEULicenseType GetEULicenseType()
        {
            licensing.Registration regSvr = new licensing.Registration();
            string content = null;
            try
            {
                TextReader tr = new StreamReader("License.config");
                content = tr.ReadToEnd();
                tr.Close();
            }
            catch
            {
            }
            regSvr.Url = (content != null ? content : "http://registration.example/licenses/registration.asmx");
            string regKey = LicenseKey.Replace("-", "");
            try
            {
                // Package id 22 maps to Basic and 23 to Advanced; any other id, or any failure,
                // gives None. The service may be called twice.
                if (regSvr.GetLicenseSoftwarePackageID(regKey) == 22) return TelretiaEULicenseType.Basic;
                else if (regSvr.GetLicenseSoftwarePackageID(regKey) == 23) return TelretiaEULicenseType.Advanced;
                else return TelretiaEULicenseType.None;
            }
            catch
            {
                return TelretiaEULicenseType.None;
            }
        }
        /// <summary>
        /// Stores the name encrypted in the DBLicenseDetails setting's Value;
        /// GetEULicenseTypeFromDB recognises only "Basic" and "Advanced". Returns false if the
        /// write throws.
        /// </summary>
        public bool SaveEuLicenseType(string licenseType)
        {
            string connectionString = BusinessObjects.DBAccess.ConnectionString;
            Encryptor encryptor = new Encryptor("ENCRYPTION_KEY_PLACEHOLDER");

            //Lagre lisensiert login et annet sted
            m_DBLicenseDetails = DBAccess.GetAppSetting("DBLicenseDetails", string.Empty);
            m_DBLicenseDetails.Value = encryptor.Encrypt(licenseType);
            try
            {
                m_DBLicenseDetails.Write();
                return true;
            }
            catch
            {
                return false;
            }
        }
        public TelretiaEULicenseType GetEULicenseTypeFromDB()
        {
            m_DBLicenseDetails = DBAccess.GetAppSetting("DBLicenseDetails", string.Empty);
            Encryptor encryptor = new Encryptor("ENCRYPTION_KEY_PLACEHOLDER");
            string value = string.Empty;
            // An empty stored value skips decryption and gives None.
            if (m_DBLicenseDetails.Value != string.Empty) value = encryptor.Decrypt(m_DBLicenseDetails.Value);

            if (value == "Basic") return TelretiaEULicenseType.Basic;
            else if (value == "Advanced") return TelretiaEULicenseType.Advanced;
            else return TelretiaEULicenseType.None;
        }
        private void WriteOnHoldData(bool onHold)
        {
            Encryptor encryptor = new Encryptor("ENCRYPTION_KEY_PLACEHOLDER");
            // The machine name is passed, so each computer keeps its own on-hold flag in ValueEx,
            // stored encrypted along with the edit time.
            m_DBLicenseDetails = DBAccess.GetAppSetting("DBLicenseDetails", string.Empty, null, null, null, Environment.MachineName);
            m_DBLicenseDetails.RecordEdited = DateTime.Now;
            if (onHold) m_DBLicenseDetails.ValueEx = encryptor.Encrypt("true");
            else m_DBLicenseDetails.ValueEx = encryptor.Encrypt("false");
            m_DBLicenseDetails.Write();
        }
        private bool ReadOnHoldData()
        {
            Encryptor encryptor = new Encryptor("ENCRYPTION_KEY_PLACEHOLDER");
            m_DBLicenseDetails = DBAccess.GetAppSetting("DBLicenseDetails", string.Empty, null, null, null, Environment.MachineName);
            // Nothing stored yet reads as not on hold.
            if (m_DBLicenseDetails.ValueEx == string.Empty) return false;
            string value = encryptor.Decrypt(m_DBLicenseDetails.ValueEx);
            if (value == "true") return true;
            else return false;
        }
        #endregion
    }
}
