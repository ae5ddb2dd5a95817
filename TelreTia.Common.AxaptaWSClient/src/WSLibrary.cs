/*
 * WSLibrary forwards calls to a HandsTransportWs service, while the static WSState class holds one
 * online flag shared by every instance in the process. Each public method first passes its URL and
 * credentials to WSState.Initialize. It then either calls the service or, when the flag is false,
 * returns a fixed offline message instead of throwing. When a call throws, a recovery timer
 * starts; each tick tries Login with the last stored credentials, and on success it sets the flag
 * back to true and stops the timer. The flag turns false only when such a tick fails, so calls
 * made during the first minute after an error still reach the service.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using System.Timers;

namespace TelreTia.Common.AxaptaWSClient
{
    [Guid("2ED2EFB5-9DF5-4511-A301-6B9F233D23FA")]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class WSLibrary
    {
        private HandsWebService.HandsTransportWs objWS;
        /// <summary>
        /// Instance field overwritten by each call, so calls on the same instance share it.
        /// </summary>
        private string result = string.Empty;
        /// <summary>
        /// Returned as an ordinary string, so callers must compare the text to tell offline apart
        /// from a real service answer.
        /// </summary>
        private string webServiceOnlineError = "Axapta error: web service could not be reached, working offline";

        public WSLibrary()
        {
            objWS = new HandsWebService.HandsTransportWs();
        }

        public void Initialize(string serviceURL)
        {
            objWS.Url = serviceURL;
        }

        public string GetCustomerData(string userID, string userType, string password, string company, string param)
        {
            WSState.Initialize(objWS.Url, userID, userType, password, company);
            if (WSState.WebServiceOnline)
            {
                try
                {
                    result = objWS.GetCustomerData(userID, userType, password, company, param);
                    return result;
                }
                catch (Exception ex)
                {
                    // Recovery is started before rethrowing, so the caller still receives the
                    // exception while the timer begins retrying in the background.
                    WSState.StartRestoringConnection(userID, userType, password, company);
                    throw ex;
                }
            }
            else
                return webServiceOnlineError;
        }

        public string CreateWeight(string userID, string userType, string password, string company, string param)
        {
            WSState.Initialize(objWS.Url, userID, userType, password, company);
            if (WSState.WebServiceOnline)
            {
                try
                {
                    result = objWS.CreateWeight(userID, userType, password, company, param);
                    return result;
                }
                catch (Exception ex)
                {
                    WSState.StartRestoringConnection(userID, userType, password, company);
                    throw ex;
                }
            }
            else
                return webServiceOnlineError;
        }

        public string CustomerCredit(string userID, string userType, string password, string company, string param)
        {
            WSState.Initialize(objWS.Url, userID, userType, password, company);
            if (WSState.WebServiceOnline)
            {
                try
                {
                    return string.Empty;
                }
                catch (Exception ex)
                {
                    WSState.StartRestoringConnection(userID, userType, password, company);
                    throw ex;
                }
            }
            else
                return webServiceOnlineError;
        }

        public string GetData(string userID, string userType, string password, string company, string param)
        {
            WSState.Initialize(objWS.Url, userID, userType, password, company);
            if (WSState.WebServiceOnline)
            {
                try
                {
                    result = objWS.GetData(userID, userType, password, company, param);
                    return result;
                }
                catch (Exception ex)
                {
                    WSState.StartRestoringConnection(userID, userType, password, company);
                    throw ex;
                }
            }
            else
                return webServiceOnlineError;
        }
    }

    public class WSState
    {
        /// <summary>
        /// Starts true, so the first calls always try the service.
        /// </summary>
        private static bool m_WebServiceOnline = true;
        private static Thread wsThread;
        /// <summary>
        /// Interval of 60000 ms. AutoReset defaults to true, so the timer keeps firing every minute
        /// until a Login succeeds and stops it.
        /// </summary>
        private static System.Timers.Timer tmrRestore = new System.Timers.Timer(60000);
        /// <summary>
        /// Separate static proxy used only for the Login probe. Initialize keeps its URL in step
        /// with the caller's.
        /// </summary>
        private static HandsWebService.HandsTransportWs objWS = new HandsWebService.HandsTransportWs();
        private static string m_Address, m_userID, m_userType, m_password, m_company;

        public static void Initialize(string address, string userID, string userType, string password, string company)
        {
            // If the address or any credential differs from the stored one, the flag is reset to
            // online, so switching company or user retries the service at once even during
            // recovery.
            if ((m_Address != address) || (m_userID != userID) || (m_userType != userType) || (m_password != password) || (m_company != company))
                m_WebServiceOnline = true;

            objWS.Url = m_Address = address;
            m_userID = userID;
            m_userType = userType;
            m_password = password;
            m_company = company;
            // Removing and then adding the handler keeps exactly one subscription, because
            // delegates to the same static method compare equal.
            tmrRestore.Elapsed -= new ElapsedEventHandler(tmrRestore_Elapsed);
            tmrRestore.Elapsed += new ElapsedEventHandler(tmrRestore_Elapsed);
        }

        public static bool WebServiceOnline { get { return m_WebServiceOnline; } set { m_WebServiceOnline = value; } }

        /// <summary>
        /// Each call creates a new thread whose only job is to enable and start the shared timer.
        /// That thread ends right away, and the ticks run on timer threads.
        /// </summary>
        public static void StartRestoringConnection(string userID, string userType, string password, string company)
        {
            ThreadStart tsWS = new ThreadStart(RestoreConnection);
            wsThread = new Thread(tsWS);
            wsThread.Name = "Restore web service";
            wsThread.Start();
        }

        private static void RestoreConnection()
        {
            tmrRestore.Enabled = true;
            tmrRestore.Start();
        }

        private static void tmrRestore_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                Debug.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " - Trying to restore web service connection...");
                // Uses the credentials stored by the most recent Initialize. A throw here lands in
                // the catch below, which leaves the timer running for the next try.
                objWS.Login(m_userID, m_userType, m_password, m_company);
                m_WebServiceOnline = true;
                tmrRestore.Stop();
                tmrRestore.Enabled = false;
                wsThread.Abort();
                Debug.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " - Web service connection restored");
            }
            catch
            {
                // The first failed tick is what switches callers to the offline message.
                m_WebServiceOnline = false;
            }
        }
    }
}
