/*
 * Holds the process-wide static switches and runtime values shared by the editors, and sends
 * scheduled event emails over SMTP. SendEventEmail reads each mail setting first at the scope of
 * ManagerLibrary.ComputerNameInRealEnvironment and then, if that value is empty, at the current
 * department's scope. It then builds an HTML message for the semicolon-separated recipients,
 * optionally attaches a linked image, and sends it. A successful send and any exception caught
 * inside the method are both written through RecordMailActivity, but an empty server setting ends
 * the call with no record.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Net.Mail;
using System.Net;
using System.Security.Cryptography;

using TelreTia.Common.BusinessObjects;
using TelreTia.Common.AppManagement;
using TelreTia.Common;
using System.IO;

namespace TelreTia.Common.Editors
{
    public partial class EDLibrary
    {
        #region Application level switches

        /// <summary>
        /// These are public static fields, so they start with the defaults below, and a value
        /// assigned anywhere in the process is seen by every reader.
        /// </summary>
        public static bool SingleWeighingInterface = false;
        public static bool ReadOnlyRefNo = false;
        public static bool AddWhenNotExist = false;
        public static bool AddVehicleWhenNotExist = false;
        public static bool SkipWhenNotExist = false;

        /// <summary>
        /// Defaults to true, unlike the other switches in this group.
        /// </summary>
        public static bool ReuseDataFromLastWeighing = true;
        public static bool ReuseClientOnlyFromLastWeighing = false;
        public static bool ReuseCustomFieldsFromLastWeighing = false;
        public static bool ReuseDataFromLastWeighingOfProject = false;
        public static bool ReuseUnitPriceFromLastWeighing = false;

        public static bool LabelPrinterActivated = false;
        public static bool AutoRefreshTicketList = false;

        public static bool ShowPricesOverride = false;
        public static bool ShowPricesOverrideOnOrder = false;

        public static bool CanChangeDepartment = false;
        public static bool SearchAnyhereInString = true;
        public static bool UseCorrectionAsPiecesCount = false;
        public static bool UseCorrectionAsSupplyWeight = false;
        public static bool UseCorrectionAsTara = false;
        public static bool UseCorrectionLines = false;



        public static bool PublicWeighing = false;
        public static bool CalculateNetUsingMC = false;
        public static bool CalculateNetUsingImpurities = false;
        public static bool CalculateNetWhenExceedStandard = false;
        public static bool CalculatePriceUsingMC = false;

        public static bool LegalForTrade = false;

        public static bool AquireZeroFromScale = false;
        public static bool UseNetworkedScale = false;
        /// <summary>
        /// An empty string, not null, until assigned.
        /// </summary>
        public static string CorrectionScale = string.Empty;

        public static bool ShippingNotesPrinterActivated = false;
        public static bool InvoicePrinterActivated = false;
        public static bool MakeSamples = false;
        public static bool DMPrintActivated = false;

        public static bool ShareDataBetweenCompanies = false;
        public static bool ShareClientsBetweenCompanies = false;
        public static bool ShareProductsBetweenCompanies = false;
        public static bool ShareVehiclesBetweenCompanies = false;
        /// <summary>
        /// The only sharing switch in this group that defaults to true.
        /// </summary>
        public static bool ShareStoragesBetweenCompanies = true;

        public static bool PopupClientRemarks = false;
        public static bool UseProjectRemarks = false;
        public static bool DeviceManagerUseCamera = false;
        public static bool DeviceManagerUseANPR = false;
        public static bool UseRemarksFromCards = true;
        public static bool SendReceiptByEmail = false;
        public static bool SendReceiptBySMS = false;
        public static string SMSTemplate = string.Empty;

        /// <summary>
        /// Account values for the Twilio SMS service stay empty until they are assigned.
        /// </summary>
        public static string TwilioAccountID = string.Empty;
        public static string TwilioAuthToken = string.Empty;
        public static string TwilioPhoneNumber = string.Empty;

        public static bool SendMediaByEmail = false;
        public static bool SendMailOnlyToContacts = false;

        public static string ExchangeServer = string.Empty;
        public static bool UseSSL = false;
        public static bool UseNTEP = false;
        public static bool PrintMedia = false;
        /// <summary>
        /// Both start at zero. The M suffix keeps them as decimal rather than double.
        /// </summary>
        public static decimal MinTransportWeight = 0.0M;
        public static decimal MaxWeightAllowed = 0.0M;

        /// <summary>
        /// The default threshold is 10.
        /// </summary>
        public static int WeighingsWarnLevel = 10;
        public static string TerminalPrinterGUID = string.Empty;
        public static bool UseWeighingType = false;

        public static bool SaveTicketWithNewLineItem = false;

        public static bool AllowDuplicateVehicleRegNo = false;

        #endregion

        #region Non persisted runtime variables

        /// <summary>
        /// Evaluated once, when the class is first initialised. Windows Vista reports major version
        /// 6, so any Windows version with a major number of 6 or higher also gives true.
        /// </summary>
        public static bool IsVistaOS = Environment.OSVersion.Version.Major >= 6;
        /// <summary>
        /// These are non-generic Hashtables, so keys and values are typed as object and callers
        /// must cast what they read. Both start as empty tables rather than null.
        /// </summary>
        public static Hashtable OrderLayouts = new Hashtable();
        public static Hashtable Devices = new Hashtable();

        public static string CustomDateFormat = string.Empty;
        #endregion

        #region New variables
        public static string UIControlsText = string.Empty;
        public static string StaticExportFormat = string.Empty;
        public static string StaticExportFile = string.Empty;

        public static bool QuickbooksVendorPO = false;
        public static bool QuickbooksStatementCharge = false;

        public static string AccountingServer = string.Empty;
        public static string AccountingDatabase = string.Empty;

        public static bool ShowLinesNotes = true;
        public static bool DisableOrdersFilterForNonAdminUsers = false;
        public static bool AttachmentsUsed = false;

        public static bool SendDailyEmail = false;
        public static string HourToSendEmail = string.Empty;
        /// <summary>
        /// new DateTime() is DateTime.MinValue, the earliest value DateTime can hold.
        /// </summary>
        public static DateTime LastDateSent = new DateTime();

        public static bool SendEmailToDepartament = false;

        public static bool LicenseOnHold = false;

        public static bool LicenseHazardousWasteEnabled = false;
        public static bool UseCashMachine = false;

        public static bool ShowRestricted = false;

        public static bool UseIPFaceCamera = false;
        public static string FaceCameraIPAddress = string.Empty;
        public static string FaceCameraType = string.Empty;
        public static string FaceCameraUserName = string.Empty;
        public static string FaceCameraPassword = string.Empty;

        public static string AffirmationText = String.Empty;

        public static bool WirelessPad = false;

        public static bool SendExport = false;
        public static string SendExportHour = string.Empty;
        /// <summary>
        /// Starts at DateTime.MinValue, the same as LastDateSent.
        /// </summary>
        public static DateTime LastDateExportSent = new DateTime();

        public static bool PrintFDLEReport = false;

        public static bool SecondPrinterStatus = false;
        public static bool IDCardPrinterStatus = false;

        public static bool UseFirstMiddleLastName = false;
        public static bool AllowMultipleOpenTicketsForVehicle = false;

        public static bool SplitPay = false;
        public static bool ManualUnitPrice = false;
        public static bool SecondPreinterStatus = false;

        public static bool UpdatablePriceLists = false;

        public static bool SingleWeightMode = false;
        public static bool AskForOnHold = false;
        public static bool IgnoreOnHoldWeighings = false;

        public static bool UseVolume = true;
        public static bool UseAdvancedTransport = false;
        public static bool UseCostPrice = true;
        public static bool UseSplitLoads = false;

        /// <summary>
        /// Null until assigned, so readers must check it before dereferencing.
        /// </summary>
        public static Department DefaultDepartment = null;
        public static bool DeliveryDateWithTime = false;
        public static bool ClearNotesOnChanges = false;
        public static bool UseCurrentDepartmentOnReports = false;
        public static bool AutoChangeDepartment = true;

        public static bool PriceListsInUse = false;
        public static bool WarnUnitPriceChanges = false;
        public static bool RestrictedPriceLists = false;
        public static bool RestrictedProjects = false;
        public static bool LoadDataOnShow = true;
        public static string SiloExportFile = string.Empty;
        public static string ExportClientView = string.Empty;
        public static string ExportProductView = string.Empty;
        public static string CompaniesDetailsLink = string.Empty;

        public static string DefaultCountry = string.Empty;

        public static bool ScheduledProductsInUse = false;

        public static bool UseInventory = false;
        public static bool AllowNegativeInventoryBalance = false;

        /// <summary>
        /// Starts at 0.
        /// </summary>
        public static int CurrentDepartmentIDOnReports = 0;
        public static bool AddToCurrentWeight = false;
        public static bool UseContainers = false;
        public static bool UseWeightFromPreviousLine = true;
        public static bool ShowOrdersFilter = false;
        public static bool UseMoistureReader = false;
        public static bool TelretiaSyncEnabled = false;
        public static bool TelretiaFileSyncEnabled = false;
        public static bool iW8Enabled = false;
        public static string AuthAPIKey = string.Empty;
        public static string AuthTransactionKey = string.Empty;

        public static bool DisableCorrectionField = false;
        public static bool InverseDiscountPercentage = false;
        public static bool ShowPrintPopup = false;
        public static bool PrintTicketOnVoid = false;

        public static bool ShowWeight2Units = false;
        public static string ShowWeight2UnitsUnit = string.Empty;
        public static bool UseInvoicesForBalance = false;
        public static bool SearchRefNoOnly = false;

        public static bool EnableFolderMonitoring = false;
        public static string ImportFolderName = string.Empty;
        public static string ImportFolderFileName = string.Empty;

        public static bool DoNotBuyCheck = false;
        public static bool DisableQBCharLimits = false;
        public static bool UseEnvironmentalDocs = false;
        public static bool LockAllWeighings = false;

        public static bool SendEmailOverride = false;

        /// <summary>
        /// Null, not an empty table, until assigned.
        /// </summary>
        public static DataTable SQLServers = null;
        #endregion


        /// <summary>
        /// Sends the HTML Content of one scheduled email to every address in its SendToEmail list.
        /// An exception raised inside the try block is not passed on to the caller: it is recorded
        /// as a failed mail activity and also given to ManagerLibrary.RecordException.
        /// </summary>
        public static void SendEventEmail(ScheduledEmails email)
        {
            // A fixed subject, reused in both the success and failure activity records so they
            // match the message that was sent.
            string _subject = "Telretia W8";
            // The base file name. The image file and its content id are made from it by replacing
            // .htm with .jpg.
            string _imagesPath = "EventEmail.htm";
            try
            {
                // Each setting is looked up twice. The first lookup is scoped by
                // ManagerLibrary.ComputerNameInRealEnvironment, and the department-scoped lookup
                // runs only when that first result is empty, so a non-empty per-computer value
                // always wins.
                string emailServer = DBAccess.GetAppSetting("ExchangeServer", string.Empty, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment).Value;
                if (string.IsNullOrEmpty(emailServer)) emailServer = DBAccess.GetAppSetting("ExchangeServer", string.Empty, null, BOLibrary.CurrentDepartment).Value;
                // The current department's own Email is the default sender in both lookups. If
                // BOLibrary.CurrentDepartment is null, this line throws before any mail is built,
                // and the catch below records the failure.
                string emailFrom = DBAccess.GetAppSetting("MailFrom", BOLibrary.CurrentDepartment.Email, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment).Value;
                if (string.IsNullOrEmpty(emailFrom)) emailFrom = DBAccess.GetAppSetting("MailFrom", BOLibrary.CurrentDepartment.Email, null, BOLibrary.CurrentDepartment).Value;
                string emailUser = DBAccess.GetAppSetting("ExchangeUser", string.Empty, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment).Value;
                if (string.IsNullOrEmpty(emailUser)) emailUser = DBAccess.GetAppSetting("ExchangeUser", string.Empty, null, BOLibrary.CurrentDepartment).Value;
                string emailPassword = DBAccess.GetAppSetting("ExchangePassword", string.Empty, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment).Value;
                if (string.IsNullOrEmpty(emailPassword)) emailPassword = DBAccess.GetAppSetting("ExchangePassword", string.Empty, null, BOLibrary.CurrentDepartment).Value;
                // SSL has only a department-scoped lookup, defaulting to false, so no per-computer
                // value is consulted for it.
                bool emailSSL = Convert.ToBoolean(DBAccess.GetAppSetting("UseSSL", false, null, BOLibrary.CurrentDepartment).Value);
                string emailPort = DBAccess.GetAppSetting("ExchangeServerPort", string.Empty, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment).Value;
                // The "25" default applies only at department scope. A non-empty computer-scoped
                // port is used as it is.
                if (string.IsNullOrEmpty(emailPort)) emailPort = DBAccess.GetAppSetting("ExchangeServerPort", "25", null, BOLibrary.CurrentDepartment).Value;

                // All settings have already been read by this point. Without a server nothing is
                // sent, and because this return is inside the try, no mail activity is recorded.
                if (string.IsNullOrEmpty(emailServer)) return;


                MailMessage _message = new MailMessage();
                // MailAddress throws on an empty or malformed sender, which ends in the failure
                // record below.
                _message.From = new MailAddress(emailFrom);

                //Add recipients
                foreach (string _email in email.SendToEmail.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                    _message.To.Add(_email);

                _message.Subject = _subject;
                string _htmlBody = email.Content;

                try
                {
                    // The image step is optional. It runs only if the .htm file exists, and any
                    // exception while building the view is swallowed, so the message still goes
                    // out with the plain HTML body.
                    if (new FileInfo("Recipts\\" + _imagesPath).Exists)
                    {
                        var av = AlternateView.CreateAlternateViewFromString(_htmlBody, null, "text/html");
                        // The linked image is Recipts\EventEmail.jpg. Its ContentId equals that
                        // file name, so HTML in the view can refer to it as cid:EventEmail.jpg.
                        var pic = new LinkedResource("Recipts\\" + _imagesPath.Replace(".htm", ".jpg"), "image/jpeg");
                        pic.ContentId = _imagesPath.Replace(".htm", ".jpg");

                        av.LinkedResources.Add(pic);
                        _message.AlternateViews.Add(av);
                    }
                }
                catch { }



                // Body is set even when an alternate view was added. Mail clients that render the
                // alternate view show the version with the linked image.
                _message.Body = _htmlBody;
                _message.IsBodyHtml = true;

                SmtpClient smtp = new SmtpClient();
                smtp.Host = emailServer;
                // With default credentials turned off, the configured user and password are what
                // is presented to the server, even when both are empty strings.
                smtp.UseDefaultCredentials = false;
                // A non-numeric port setting makes Convert.ToInt32 throw, which leads to the
                // failure record rather than a send.
                smtp.Port = Convert.ToInt32(emailPort);
                smtp.Credentials = new NetworkCredential(emailUser, emailPassword);
                smtp.EnableSsl = emailSSL;
                // Send is synchronous, so the success record below is written only after Send
                // returns without throwing.
                smtp.Send(_message);

                // A success record carries an empty error text.
                RecordMailActivity(true, email.SendToEmail, _subject, string.Empty);
            }
            catch (Exception e)
            {
                // The failure record keeps the full exception text, including the stack trace, and
                // the exception is then also passed to ManagerLibrary.RecordException.
                RecordMailActivity(false, email.SendToEmail, _subject, e.ToString());
                ManagerLibrary.RecordException(e);
            }
        }
    }
}
