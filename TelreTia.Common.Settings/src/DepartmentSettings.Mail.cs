/*
 * Exposes a department's mail and general settings as typed properties that a property grid can
 * show and edit, each backed by a stored text value. Every getter follows the same path. On first
 * read it asks DBAccess.GetAppSetting for its key, scoped to m_Department and with a default,
 * keeps the returned object in its own field and adds it to m_DepartmentSettings; later reads
 * parse that object's Value. Setters turn the new value back into text and write it into the same
 * object, so reads and writes share one object per key. Except in SendMailToCustomers, a setter
 * relies on its getter having run first.
 */
using System;

using System.ComponentModel;

using System.Windows.Forms;

using TelreTia.Common.Localization;
using TelreTia.Common.BusinessObjects;
namespace TelreTia.Common.Settings
{
    ///<summary>
    ///Handles frequently used APPLICATION settings.
    ///</summary>
    public partial class DepartmentSettings : GlobalizedObject
    {

        #region Public Properties

        #region E-Mail

        #region Send E-Mail Only To Clients

        /// <summary>
        /// Browsable(true) shows this switch in the property grid. DefaultValue(true) only tells
        /// the grid when to show the value in bold and what Reset returns; the stored default comes
        /// from the GetAppSetting call in the getter.
        /// </summary>
        [Browsable(true), ReadOnly(false), DefaultValue(true),
        GlobalizedProperty("ApplicationSettings_SendMailOnlyToClients_Name",
        Description = "ApplicationSettings_SendMailOnlyToClients_Description", Category = "ApplicationSettings_Mail_Category"),
        Category("DepartmentSettings")]
        public bool SendMailOnlyToClients
        {
            // The setting is loaded on first read and kept in the field for the life of this
            // instance, so later reads never go back to the database.
            get
            {
                //init default
                if (m_SendMailOnlyToClients == null)
                {
                    // The true argument is the default given for this key; the lookup is scoped to
                    // m_Department, so each department keeps its own value.
                    m_SendMailOnlyToClients = DBAccess.GetAppSetting("SendMailOnlyToClients", true, null, m_Department, null);
                    // Registered only once, because the field is no longer null afterwards.
                    // m_DepartmentSettings therefore holds exactly the settings that have been
                    // read through this instance, with no duplicates.
                    m_DepartmentSettings.Add(m_SendMailOnlyToClients);
                }
                // Convert.ToString(bool) in the setter writes "True" or "False", and bool.Parse
                // reads either back regardless of case. Any other stored text makes bool.Parse
                // throw a FormatException.
                return bool.Parse (m_SendMailOnlyToClients.Value);
            }
            // Only the Value of the object held in the field changes here; this setter makes no
            // DBAccess call of its own.
            set
            {
                // This setter writes into the object the getter loaded, so the property must have
                // been read at least once before it is assigned. The property grid reads every
                // visible value before it lets one be edited.
                m_SendMailOnlyToClients.Value = Convert.ToString(value);
            }
        }
        #endregion

        #region Send E-Mail To Projects

        /// <summary>
        /// Shown in the grid like SendMailOnlyToClients, with its own key, field and a default of
        /// true, so reading or writing it never affects the other switches.
        /// </summary>
        [Browsable(true), ReadOnly(false), DefaultValue(true),
        GlobalizedProperty("ApplicationSettings_SendMailToProjects_Name", Description = "ApplicationSettings_SendMailToProjects_Description", Category = "ApplicationSettings_Mail_Category"),
        Category("DepartmentSettings")]
        public bool SendMailToProjects
        {
            get
            {
                //init default
                if (m_SendMailToProjects == null)
                {
                    // The key string ties this property to its stored value. Changing the string
                    // makes the getter look up a different key, which reads as the true default if
                    // nothing is stored under it.
                    m_SendMailToProjects = DBAccess.GetAppSetting("SendMailToProjects", true, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SendMailToProjects);
                }
                // If the stored text is not a boolean, this throws FormatException while the field
                // stays set. Every later read then throws the same way until Value is replaced.
                return bool.Parse (m_SendMailToProjects.Value);
            }
            // Writes "True" or "False" into the object the getter loaded. If SendMailToProjects
            // has not been read yet, the field is still null at this point.
            set
            {
                m_SendMailToProjects.Value = Convert.ToString(value);
            }
        }
        #endregion

        #region Send E-Mail To Vehicles

        /// <summary>
        /// Third visible per-event switch, with key SendMailToVehicles and default true, loaded
        /// once and then parsed on each read.
        /// </summary>
        [Browsable(true), ReadOnly(false), DefaultValue(true),
        GlobalizedProperty("ApplicationSettings_SendMailToVehicles_Name", Description = "ApplicationSettings_SendMailToVehicles_Description", Category = "ApplicationSettings_Mail_Category"),
        Category("DepartmentSettings")]
        public bool SendMailToVehicles
        {
            get
            {
                //init default
                if (m_SendMailToVehicles == null)
                {
                    m_SendMailToVehicles = DBAccess.GetAppSetting("SendMailToVehicles", true, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SendMailToVehicles);
                }
                // Parsing runs on every read, not only on the first, so a Value changed through
                // the setter shows up in the next read.
                return bool.Parse (m_SendMailToVehicles.Value);
            }
            set
            {
                m_SendMailToVehicles.Value = Convert.ToString(value);
            }

        }
        #endregion

        #region Send Mail To Customers

        /// <summary>
        /// Browsable(false) hides this switch from the property grid. Code can still read and write
        /// it, and it loads and registers the same way as the visible switches.
        /// </summary>
        [Browsable(false), ReadOnly(false), DefaultValue(true),
        GlobalizedProperty("ApplicationSettings_SendMailToCustomers_Name",
        Description = "ApplicationSettings_SendMailToCustomers_Description",
        Category = "ApplicationSettings_Mail_Category"),Category("DepartmentSettings")]
        public bool SendMailToCustomers
        {
            // The getter takes the same path as the visible switches. Only the setter differs,
            // because it also loads the key when needed.
            get
            {
                //init default
                if (m_SendMailToCustomers == null)
                {
                    m_SendMailToCustomers = DBAccess.GetAppSetting("SendMailToCustomers", true, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SendMailToCustomers);
                }
                return bool.Parse (m_SendMailToCustomers.Value);
            }
            set
            {
                // Unlike the other setters, this one loads and registers the setting itself when
                // the getter has not run yet, so code may assign SendMailToCustomers without
                // reading it first.
                if (m_SendMailToCustomers == null)
                {
                    // Uses the same key and true default as the getter. A getter that runs
                    // afterwards finds the field set and returns the assigned value instead of
                    // loading again.
                    m_SendMailToCustomers = DBAccess.GetAppSetting("SendMailToCustomers", true, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SendMailToCustomers);
                }
                // Example: assigning false with no prior read loads the stored setting, adds it to
                // m_DepartmentSettings, then sets its Value to "False". A following read returns
                // false.
                m_SendMailToCustomers.Value = Convert.ToString(value);
            }
        }
        #endregion

        #region Send Mail To Haulers

        /// <summary>
        /// Hidden like SendMailToCustomers, but its setter does not load on demand, so code that
        /// assigns it must read the property first to fill the field.
        /// </summary>
        [Browsable(false), ReadOnly(false), DefaultValue(true),
        GlobalizedProperty("ApplicationSettings_SendMailToHaulers_Name", Description = "ApplicationSettings_SendMailToHaulers_Description",
        Category = "ApplicationSettings_Mail_Category"),Category("DepartmentSettings")]
        public bool SendMailToHaulers
        {
            get
            {
                //init default
                if (m_SendMailToHaulers == null)
                {
                    m_SendMailToHaulers = DBAccess.GetAppSetting("SendMailToHaulers", true, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SendMailToHaulers);
                }
                return bool.Parse (m_SendMailToHaulers.Value);
            }
            set
            {
                // Depends on m_SendMailToHaulers having been set by the getter; this setter does
                // not load it.
                m_SendMailToHaulers.Value = Convert.ToString(value);
            }
        }
        #endregion

        #region Send Mail To Suppliers

        /// <summary>
        /// Same hidden switch pattern, with key SendMailToSuppliers and default true.
        /// </summary>
        [Browsable(false), ReadOnly(false), DefaultValue(true),
        GlobalizedProperty("ApplicationSettings_SendMailToSuppliers_Name", Description = "ApplicationSettings_SendMailToSuppliers_Description",
        Category = "ApplicationSettings_Mail_Category"),Category("DepartmentSettings")]
        public bool SendMailToSuppliers
        {
            get
            {
                //init default
                if (m_SendMailToSuppliers == null)
                {
                    m_SendMailToSuppliers = DBAccess.GetAppSetting("SendMailToSuppliers", true, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SendMailToSuppliers);
                }
                return bool.Parse (m_SendMailToSuppliers.Value);
            }
            set
            {
                // Requires a prior read of SendMailToSuppliers, because this setter does not load
                // the field.
                m_SendMailToSuppliers.Value = Convert.ToString(value);
            }
        }
        #endregion

        #region Send E-Mail To Department

        /// <summary>
        /// Hidden per-event switch for the department itself. Its daily counterpart,
        /// SendDailyMailToDepartment, is a separate key with a false default.
        /// </summary>
        [Browsable(false), ReadOnly(false), DefaultValue(true),
        GlobalizedProperty("ApplicationSettings_SendMailToDepartment_Name", Description = "ApplicationSettings_SendMailToDepartment_Description",
        Category = "ApplicationSettings_Mail_Category"),Category("DepartmentSettings")]
        public bool SendMailToDepartment
        {
            get
            {
                //init default
                if (m_SendMailToDepartment == null)
                {
                    m_SendMailToDepartment = DBAccess.GetAppSetting("SendMailToDepartment", true, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SendMailToDepartment);
                }
                return bool.Parse (m_SendMailToDepartment.Value);
            }
            set
            {
                // Like the other hidden switches apart from SendMailToCustomers, this needs the
                // getter to have filled m_SendMailToDepartment first.
                m_SendMailToDepartment.Value = Convert.ToString(value);
            }
        }
        #endregion

        #region Send Daily E-Mail To Department

        /// <summary>
        /// First of six hidden daily switches. Each passes false as its stored default, although
        /// each attribute says DefaultValue(true).
        /// </summary>
        [Browsable(false), ReadOnly(false), DefaultValue(true),
        GlobalizedProperty("ApplicationSettings_SendDailyMailToDepartment_Name", Description = "ApplicationSettings_SendDailyMailToDepartment_Description",
        Category = "ApplicationSettings_Mail_Category"),Category("DepartmentSettings")]
        public bool SendDailyMailToDepartment
        {
            get
            {
                //init default
                if (m_SendDailyMailToDepartment == null)
                {
                    // The daily switches pass false as the default for their key, while the
                    // per-event switches above pass true. DefaultValue(true) on the attribute
                    // affects only how the grid displays the value.
                    m_SendDailyMailToDepartment = DBAccess.GetAppSetting("SendDailyMailToDepartment", false, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SendDailyMailToDepartment);
                }
                // Example: for a department with nothing stored under this key, the getter returns
                // false, not the true shown as the grid default.
                return bool.Parse (m_SendDailyMailToDepartment.Value);
            }
            set
            {
                m_SendDailyMailToDepartment.Value = Convert.ToString(value);
            }
        }
        #endregion

        #region Send Daily Mail To Customers

        /// <summary>
        /// Independent of SendMailToCustomers: it has a separate key and field and reads false
        /// rather than true when unset. A department can therefore have per-event customer mail on
        /// and daily customer mail off.
        /// </summary>
        [Browsable(false), ReadOnly(false), DefaultValue(true),
        GlobalizedProperty("ApplicationSettings_SendDailyMailToCustomers_Name",
        Description = "ApplicationSettings_SendDailyMailToCustomers_Description",
        Category = "ApplicationSettings_Mail_Category"), Category("DepartmentSettings")]
        public bool SendDailyMailToCustomers
        {
            get
            {
                //init default
                if (m_SendDailyMailToCustomers == null)
                {
                    // The false default here differs from the true default used for
                    // SendMailToCustomers.
                    m_SendDailyMailToCustomers = DBAccess.GetAppSetting("SendDailyMailToCustomers", false, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SendDailyMailToCustomers);
                }
                return bool.Parse (m_SendDailyMailToCustomers.Value);
            }
            set
            {
                // Requires SendDailyMailToCustomers to have been read first, since the field is
                // filled only by the getter.
                m_SendDailyMailToCustomers.Value = Convert.ToString(value);
            }
        }
        #endregion

        #region Send Daily Mail To Suppliers

        /// <summary>
        /// Daily counterpart of SendMailToSuppliers, with its own key SendDailyMailToSuppliers and
        /// a false default.
        /// </summary>
        [Browsable(false), ReadOnly(false), DefaultValue(true),
        GlobalizedProperty("ApplicationSettings_SendDailyMailToSuppliers_Name",
        Description = "ApplicationSettings_SendDailyMailToSuppliers_Description",
        Category = "ApplicationSettings_Mail_Category"), Category("DepartmentSettings")]
        public bool SendDailyMailToSuppliers
        {
            get
            {
                //init default
                if (m_SendDailyMailToSuppliers == null)
                {
                    m_SendDailyMailToSuppliers = DBAccess.GetAppSetting("SendDailyMailToSuppliers", false, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SendDailyMailToSuppliers);
                }
                return bool.Parse (m_SendDailyMailToSuppliers.Value);
            }
            set
            {
                // Writes "True" or "False" into the cached object, which must already be loaded by
                // a read of this property.
                m_SendDailyMailToSuppliers.Value = Convert.ToString(value);
            }
        }
        #endregion

        #region Send Daily Mail To Vehicles

        /// <summary>
        /// Daily counterpart of SendMailToVehicles. An unset key reads as false here, while the
        /// per-event key reads as true.
        /// </summary>
        [Browsable(false), ReadOnly(false), DefaultValue(true),
        GlobalizedProperty("ApplicationSettings_SendDailyMailToVehicles_Name",
        Description = "ApplicationSettings_SendDailyMailToVehicles_Description",
        Category = "ApplicationSettings_Mail_Category"), Category("DepartmentSettings")]
        public bool SendDailyMailToVehicles
        {
            get
            {
                //init default
                if (m_SendDailyMailToVehicles == null)
                {
                    m_SendDailyMailToVehicles = DBAccess.GetAppSetting("SendDailyMailToVehicles", false, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SendDailyMailToVehicles);
                }
                return bool.Parse (m_SendDailyMailToVehicles.Value);
            }
            set
            {
                // Needs a prior read of SendDailyMailToVehicles, because this setter does not load
                // the field.
                m_SendDailyMailToVehicles.Value = Convert.ToString(value);
            }
        }
        #endregion

        #region Send Daily Mail To Projects

        /// <summary>
        /// Daily counterpart of SendMailToProjects, with a separate key and a false default.
        /// </summary>
        [Browsable(false), ReadOnly(false), DefaultValue(true),
        GlobalizedProperty("ApplicationSettings_SendDailyMailToProjects_Name",
        Description = "ApplicationSettings_SendDailyMailToProjects_Description",
        Category = "ApplicationSettings_Mail_Category"), Category("DepartmentSettings")]
        public bool SendDailyMailToProjects
        {
            get
            {
                //init default
                if (m_SendDailyMailToProjects == null)
                {
                    m_SendDailyMailToProjects = DBAccess.GetAppSetting("SendDailyMailToProjects", false, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SendDailyMailToProjects);
                }
                return bool.Parse (m_SendDailyMailToProjects.Value);
            }
            set
            {
                m_SendDailyMailToProjects.Value = Convert.ToString(value);
            }
        }
        #endregion

        #region Send Daily Mail To Haulers

        /// <summary>
        /// Last daily switch. Like the others, its setter assumes the getter has already filled
        /// m_SendDailyMailToHaulers.
        /// </summary>
        [Browsable(false), ReadOnly(false), DefaultValue(true),
        GlobalizedProperty("ApplicationSettings_SendDailyMailToHaulers_Name",
        Description = "ApplicationSettings_SendDailyMailToHaulers_Description",
        Category = "ApplicationSettings_Mail_Category"), Category("DepartmentSettings")]
        public bool SendDailyMailToHaulers
        {
            get
            {
                //init default
                if (m_SendDailyMailToHaulers == null)
                {
                    m_SendDailyMailToHaulers = DBAccess.GetAppSetting("SendDailyMailToHaulers", false, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SendDailyMailToHaulers);
                }
                // The same FormatException rule applies: stored text other than "True" or "False"
                // in any casing makes this read throw.
                return bool.Parse (m_SendDailyMailToHaulers.Value);
            }
            set
            {
                m_SendDailyMailToHaulers.Value = Convert.ToString(value);
            }
        }
        #endregion

        #region Exchange Password

        /// <summary>
        /// PasswordPropertyText masks the value only in the property grid. The string itself is
        /// returned and stored as plain text.
        /// </summary>
        [Browsable(true), ReadOnly(false),
        GlobalizedProperty("ApplicationSettings_ExchangePassword_Name",
        Description = "ApplicationSettings_ExchangePassword_Description",
        Category = "ApplicationSettings_Mail_Category"),Category("DepartmentSettings"),
        PasswordPropertyText(true)]
        public string ExchangePassword
        {
            get
            {
                if (m_ExchangePassword == null)
                {
                    m_ExchangePassword = DBAccess.GetAppSetting("ExchangePassword", string.Empty, null, m_Department, null);
                    m_DepartmentSettings.Add(m_ExchangePassword);
                }
                // Value is already text, so ToString returns the stored string unchanged. When the
                // key is unset, the string.Empty default is returned.
                return m_ExchangePassword.Value.ToString();
            }
            set
            {
                // Convert.ToString on a string returns it unchanged, so the password is stored
                // exactly as entered, with no trimming or encoding here.
                m_ExchangePassword.Value = Convert.ToString(value);
            }
        }

        #endregion

        #region Exchange Password - Secondary

        /// <summary>
        /// The secondary server block mirrors the primary one key for key but is hidden from the
        /// grid, so it can be set only from code.
        /// </summary>
        [Browsable(false), ReadOnly(false),
        GlobalizedProperty("ApplicationSettings_SecondaryExchangePassword_Name",
        Description = "ApplicationSettings_SecondaryExchangePassword_Description",
        Category = "ApplicationSettings_Mail_Category"),Category("DepartmentSettings"),
        PasswordPropertyText(true)]
        public string SecondaryExchangePassword
        {
            // Reads only the SecondaryExchangePassword key. It never falls back to
            // ExchangePassword, so an unset secondary password reads as empty even when the
            // primary one is set.
            get
            {
                if (m_SecondaryExchangePassword == null)
                {
                    m_SecondaryExchangePassword = DBAccess.GetAppSetting("SecondaryExchangePassword", string.Empty, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SecondaryExchangePassword);
                }
                return m_SecondaryExchangePassword.Value.ToString();
            }
            set
            {
                // Hidden from the grid, so code must read SecondaryExchangePassword before
                // assigning it; this setter does not load the field.
                m_SecondaryExchangePassword.Value = Convert.ToString(value);
            }
        }

        #endregion

        #region Exchange User

        [Browsable(true), ReadOnly(false),
        GlobalizedProperty("ApplicationSettings_ExchangeUser_Name",
        Description = "ApplicationSettings_ExchangeUser_Description",
        Category = "ApplicationSettings_Mail_Category"),Category("DepartmentSettings")]
        public string ExchangeUser
        {
            get
            {
                if (m_ExchangeUser == null)
                {
                    // Primary and secondary sign-in details are kept under separate keys. Changing
                    // one never touches the other.
                    m_ExchangeUser = DBAccess.GetAppSetting("ExchangeUser", string.Empty, null, m_Department, null);
                    m_DepartmentSettings.Add(m_ExchangeUser);
                }
                // Returns the stored text as is. An empty result can mean either that no user is
                // stored for this department or that an empty one was stored, and this getter
                // cannot tell them apart.
                return m_ExchangeUser.Value.ToString();
            }
            set
            {
                // Any string is accepted and stored unchanged; nothing here checks its format.
                m_ExchangeUser.Value = Convert.ToString(value);
            }
        }
        #endregion

        #region Exchange User - Secondary

        [Browsable(false), ReadOnly(false),
        GlobalizedProperty("ApplicationSettings_SecondaryExchangeUser_Name",
        Description = "ApplicationSettings_SecondaryExchangeUser_Description",
        Category = "ApplicationSettings_Mail_Category"),Category("DepartmentSettings")]
        public string SecondaryExchangeUser
        {
            // Reads only the SecondaryExchangeUser key, with no fallback to ExchangeUser when it
            // is empty.
            get
            {
                if (m_SecondaryExchangeUser == null)
                {
                    m_SecondaryExchangeUser = DBAccess.GetAppSetting("SecondaryExchangeUser", string.Empty, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SecondaryExchangeUser);
                }
                return m_SecondaryExchangeUser.Value.ToString();
            }
            set
            {
                // Requires a prior read of SecondaryExchangeUser, because only the getter fills
                // the field.
                m_SecondaryExchangeUser.Value =  Convert.ToString(value);
            }
        }

        #endregion

        #region Exchange Server

        /// <summary>
        /// The server text is returned exactly as stored; nothing here trims it or checks that it
        /// names a host.
        /// </summary>
        [Browsable(true), ReadOnly(false),
        GlobalizedProperty("ApplicationSettings_ExchangeServer_Name",
        Description = "ApplicationSettings_ExchangeServer_Description",
        Category = "ApplicationSettings_Mail_Category"),Category("DepartmentSettings")]
        public string ExchangeServer
        {
            get
            {
                if (m_ExchangeServer == null)
                {
                        m_ExchangeServer = DBAccess.GetAppSetting("ExchangeServer", string.Empty, null, m_Department, null);
                        m_DepartmentSettings.Add(m_ExchangeServer);
                }
                return  m_ExchangeServer.Value.ToString();
            }
            set
            {
                // Stores the new text unchanged in the object loaded by the getter, which must
                // have run before this assignment.
                m_ExchangeServer.Value =  Convert.ToString(value);
            }
        }
        #endregion
    
         #region Exchange Server - Secondary

        [Browsable(false), ReadOnly(false),
        GlobalizedProperty("ApplicationSettings_SecondaryExchangeServer_Name",
        Description = "ApplicationSettings_SecondaryExchangeServer_Description",
        Category = "ApplicationSettings_Mail_Category"),Category("DepartmentSettings")]
        public string SecondaryExchangeServer
        {
            // Returns the secondary key's own text. An empty secondary server stays empty and does
            // not take ExchangeServer's value.
            get
            {
                if (m_SecondaryExchangeServer == null)
                {
                    m_SecondaryExchangeServer = DBAccess.GetAppSetting("SecondaryExchangeServer", string.Empty, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SecondaryExchangeServer);
                }
                return m_SecondaryExchangeServer.Value.ToString();
            }
            set
            {
                // Hidden from the grid, so code must read SecondaryExchangeServer before assigning
                // it.
                m_SecondaryExchangeServer.Value = Convert.ToString(value);
            }
        }    
        #endregion

        #region Exchange Server Port

        /// <summary>
        /// The port is kept as text and nothing here checks that it is numeric. An empty string is
        /// the default when nothing is stored, so callers must handle both empty and non-numeric
        /// values before converting to a number.
        /// </summary>
        [Browsable(true), ReadOnly(false),
        GlobalizedProperty("ApplicationSettings_ExchangeServerPort_Name",
        Description = "ApplicationSettings_ExchangeServerPort_Description",
        Category = "ApplicationSettings_Mail_Category"),Category("DepartmentSettings")]
        public string ExchangeServerPort
        {
            get
            {
                if (m_ExchangeServerPort == null)
                {
                    m_ExchangeServerPort = DBAccess.GetAppSetting("ExchangeServerPort", string.Empty, null, m_Department, null);
                    m_DepartmentSettings.Add(m_ExchangeServerPort);
                }
                // Example: a stored "587" comes back as the text "587", and an unset key comes
                // back as an empty string, which int.Parse would reject.
                return m_ExchangeServerPort.Value.ToString();
            }
            set
            {
                // Any string is accepted, including text that is not a number, because
                // Convert.ToString returns it unchanged.
                m_ExchangeServerPort.Value = Convert.ToString(value);
            }
        }
        #endregion
  
         #region Exchange Server Port - Secondary

        [Browsable(false), ReadOnly(false),
        GlobalizedProperty("ApplicationSettings_SecondaryExchangeServerPort_Name",
        Description = "ApplicationSettings_SecondaryExchangeServerPort_Description",
        Category = "ApplicationSettings_Mail_Category"),Category("DepartmentSettings")]
        public string SecondaryExchangeServerPort
        {
            // Reads only the secondary port key, with the same empty-string default and the same
            // lack of a numeric check as ExchangeServerPort.
            get
            {
                if (m_SecondaryExchangeServerPort == null)
                {
                    m_SecondaryExchangeServerPort = DBAccess.GetAppSetting("SecondaryExchangeServerPort", string.Empty, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SecondaryExchangeServerPort);
                }
                return m_SecondaryExchangeServerPort.Value.ToString();
            }
            set
            {
                // Requires SecondaryExchangeServerPort to have been read first, since this setter
                // does not load the field.
                m_SecondaryExchangeServerPort.Value = Convert.ToString(value);
            }
        }    
        #endregion

        #region Mail From

        /// <summary>
        /// This property has no Browsable attribute, so it is visible in the grid by default, like
        /// the other primary mail properties.
        /// </summary>
        [ReadOnly(false),
        GlobalizedProperty("ApplicationSettings_MailFrom_Name",
        Description = "ApplicationSettings_MailFrom_Description",
        Category = "ApplicationSettings_Mail_Category"),Category("DepartmentSettings")]
        public string MailFrom
        {
            get
            {
                if (m_MailFrom == null)
                {
                    // Loaded with the empty-string default. The text is returned and stored
                    // without any format check.
                    m_MailFrom = DBAccess.GetAppSetting("MailFrom", string.Empty, null, m_Department, null);
                    m_DepartmentSettings.Add(m_MailFrom);
                }
                return m_MailFrom.Value.ToString();
            }
            set
            {
                // Writes the text unchanged into the object the getter loaded, so MailFrom must be
                // read before it is assigned.
                m_MailFrom.Value = Convert.ToString(value);
            }
        }
        #endregion

        #region Secondary Mail From

        [Browsable(false), ReadOnly(false),
        GlobalizedProperty("ApplicationSettings_SecondaryMailFrom_Name",
        Description = "ApplicationSettings_SecondaryMailFrom_Description",
        Category = "ApplicationSettings_Mail_Category"),Category("DepartmentSettings")]
        public string SecondaryMailFrom
        {
            // Reads only the SecondaryMailFrom key. An empty value stays empty and does not fall
            // back to MailFrom.
            get
            {
                if (m_SecondaryMailFrom == null)
                {
                    m_SecondaryMailFrom = DBAccess.GetAppSetting("SecondaryMailFrom", string.Empty, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SecondaryMailFrom);
                }
                return m_SecondaryMailFrom.Value.ToString();
            }
            set
            {
                // Hidden from the grid, so code must read SecondaryMailFrom before assigning it.
                m_SecondaryMailFrom.Value = Convert.ToString(value);
            }
        }    
        #endregion

        #region Email Display Name

        /// <summary>
        /// Hidden from the grid, like its secondary counterpart, so both display names can be set
        /// only from code.
        /// </summary>
        [Browsable(false), ReadOnly(false),
        GlobalizedProperty("ApplicationSettings_EmailDisplayName_Name",
        Description = "ApplicationSettings_EmailDisplayName_Description",
        Category = "ApplicationSettings_Mail_Category"),Category("DepartmentSettings")]
        public string EmailDisplayName
        {
            get
            {
                if (m_EmailDisplayName == null)
                {
                    m_EmailDisplayName = DBAccess.GetAppSetting("EmailDisplayName", string.Empty, null, m_Department, null);
                    m_DepartmentSettings.Add(m_EmailDisplayName);
                }
                return m_EmailDisplayName.Value.ToString();
            }
            set
            {
                // Needs a prior read of EmailDisplayName, because only the getter fills the field.
                m_EmailDisplayName.Value = Convert.ToString(value);
            }
        }
        #endregion

        #region Secondary Email Display Name

        [Browsable(false), ReadOnly(false),
        GlobalizedProperty("ApplicationSettings_SecondaryEmailDisplayName_Name",
        Description = "ApplicationSettings_SecondaryEmailDisplayName_Description",
        Category = "ApplicationSettings_Mail_Category"),Category("DepartmentSettings")]
        public string SecondaryEmailDisplayName
        {
            // Reads only the SecondaryEmailDisplayName key, with no fallback to EmailDisplayName
            // when empty.
            get
            {
                if (m_SecondaryEmailDisplayName == null)
                {
                    m_SecondaryEmailDisplayName = DBAccess.GetAppSetting("SecondaryEmailDisplayName", string.Empty, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SecondaryEmailDisplayName);
                }
                return m_SecondaryEmailDisplayName.Value.ToString();
            }
            set
            {
                // Requires SecondaryEmailDisplayName to have been read first; this setter does not
                // load the field.
                m_SecondaryEmailDisplayName.Value = Convert.ToString(value);
            }
        }
        #endregion

        #region Use SSL

        /// <summary>
        /// SSL is read with bool.Parse, like the mail switches, so the stored text must be "True"
        /// or "False" in any casing.
        /// </summary>
        [Browsable(true), ReadOnly(false),DefaultValue(false),
        GlobalizedProperty("ApplicationSettings_UseSSL_Name",
        Description = "ApplicationSettings_UseSSL_Description",
        Category = "ApplicationSettings_Mail_Category"),Category("DepartmentSettings")]
        public bool UseSSL
        {
            get
            {
                if (m_UseSSL == null)
                {
                    // The false default passed for the key matches DefaultValue(false), so an
                    // unset key reads as false and the grid shows it as the default value, not in
                    // bold.
                    m_UseSSL = DBAccess.GetAppSetting("UseSSL", false, null, m_Department, null);
                    m_DepartmentSettings.Add(m_UseSSL);
                }
                return bool.Parse (m_UseSSL.Value);
            }
            set
            {
                // Writes "True" or "False", the texts bool.Parse in the getter reads back.
                m_UseSSL.Value = Convert.ToString(value);
            }
        }
        #endregion

        #region Secondary Use SSL

        /// <summary>
        /// Hidden counterpart of UseSSL with its own key, so the two switches are set
        /// independently.
        /// </summary>
        [Browsable(false), ReadOnly(false), DefaultValue(false),
        GlobalizedProperty("ApplicationSettings_SecondaryUseSSL_Name",
        Description = "ApplicationSettings_SecondaryUseSSL_Description",
        Category = "ApplicationSettings_Mail_Category"),Category("DepartmentSettings")]
        public bool SecondaryUseSSL
        {
            get
            {
                if (m_SecondaryUseSSL == null)
                {
                    m_SecondaryUseSSL = DBAccess.GetAppSetting("SecondaryUseSSL", false, null, m_Department, null);
                    m_DepartmentSettings.Add(m_SecondaryUseSSL);
                }
                return bool.Parse (m_SecondaryUseSSL.Value);
            }
            set
            {
                // Hidden from the grid, so code must read SecondaryUseSSL before assigning it; the
                // field is filled only by the getter.
                m_SecondaryUseSSL.Value = Convert.ToString(value);
            }
        }
        #endregion

        #endregion

        //GENERAL
        #region Retara Interval

        [Browsable(true), DefaultValue( 0),
        GlobalizedProperty("ApplicationSettings_RetaraInterval_Name",
        Description = "ApplicationSettings_RetaraInterval_Description",
        Category = "ApplicationSettings_General_Category"),Category("ApplicationSettings"), RefreshProperties (RefreshProperties.All)]
        public int RetaraInterval
        {
            // This property carries Category("ApplicationSettings") and no ReadOnly attribute, yet
            // it loads per department like the rest. RefreshProperties.All makes the grid re-read
            // every property after this one changes.
            get
            {
                // Stays 0 when parsing fails, so the fallback is the same as the default passed
                // for the key.
                Int32 number = 0;
                // Loading and registering happen before parsing, so even a value that fails to
                // parse is added once to m_DepartmentSettings.
                if (m_RetaraInterval == null)
                {
                    // The int 0 default is stored, and read back, as the text "0".
                    m_RetaraInterval = DBAccess.GetAppSetting("RetaraInterval", 0, null, m_Department, null);
                    m_DepartmentSettings.Add(m_RetaraInterval);
                }
                // TryParse leaves number at 0 for empty or non-integer text instead of throwing.
                // For example, a stored "abc" reads as 0 and "15" reads as 15.
                int.TryParse(m_RetaraInterval.Value, out number);
                // Negative values parse like any other integer; nothing here limits the range.
                return number;
            }
            set
            {
                // Convert.ToString(int) and int.TryParse both use the current culture, so a value
                // written here parses back to the same number. This setter also needs the getter
                // to have filled m_RetaraInterval first.
                m_RetaraInterval.Value = Convert.ToString(value);
            }
        }

        #endregion

        #region Fast Tara

        /// <summary>
        /// DefaultValue(TaraMode.Default) is only a grid hint. The stored default is the integer 0
        /// passed in the getter.
        /// </summary>
        [Browsable(true), ReadOnly(false),DefaultValue(  TaraMode.Default),
        GlobalizedProperty("ApplicationSettings_UseFastTara_Name", Description = "ApplicationSettings_UseFastTara_Description",
        Category = "ApplicationSettings_General_Category"),Category("DepartmentSettings")]
        public TaraMode UseFastTara
        {
            // Example: a stored "1" reads as (TaraMode)1, and an unset key reads as (TaraMode)0
            // through the integer default.
            get
            {
                if (m_UseFastTara == null)
                {
                    // The mode is stored as its integer value, not its name, so the default here
                    // is the number 0.
                    m_UseFastTara = DBAccess.GetAppSetting("UseFastTara", 0, null, m_Department, null);
                    // Added inside the null check, so the key is registered once however often the
                    // mode is read.
                    m_DepartmentSettings.Add(m_UseFastTara);
                }
                // int.Parse throws on text that is not an integer, unlike RetaraInterval, which
                // falls back to 0. The cast does not check that the number is a defined TaraMode
                // member, so a stored "7" comes back as (TaraMode)7.
                return (TaraMode)int.Parse (m_UseFastTara.Value);
            }
            set
            {
                // Written as the underlying integer, for example "1" rather than the member name,
                // so that int.Parse in the getter can read it back.
                m_UseFastTara.Value = Convert.ToString((int)value);
            }
        }
        #endregion
        #endregion
    }
}
