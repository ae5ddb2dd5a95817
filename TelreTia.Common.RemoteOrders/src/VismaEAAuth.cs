using System;
using System.Drawing;
using System.Text;
using System.Web;
using System.Windows.Forms;
using RestSharp;

namespace TelreTia.Common.RemoteOrders
{
    /// <summary>
    /// Sign-in window for Visma eAccounting: shows the identity server's sign-in page in a browser, takes the
    /// code from the redirect to the callback address and exchanges it for an access token. The window ends with
    /// OK and Token set once the exchange succeeds; closing it earlier leaves Token empty.
    /// </summary>
    public class VismaEAAuth : Form
    {
        private const string RedirectURL = "https://localhost:44300/callback";

        /// <summary>Address of the identity server.</summary>
        public string m_WSUserType;
        /// <summary>Client id.</summary>
        public string m_WSUserName;
        /// <summary>Client secret.</summary>
        public string m_WSPassword;

        private WebBrowser browser;
        private string m_Token = string.Empty;

        public VismaEAAuth()
        {
            InitializeComponent();
        }

        public string Token
        {
            get { return m_Token; }
        }

        private void InitializeComponent()
        {
            browser = new WebBrowser();
            SuspendLayout();
            browser.Dock = DockStyle.Fill;
            browser.ScriptErrorsSuppressed = true;
            browser.Navigated += new WebBrowserNavigatedEventHandler(browser_Navigated);
            ClientSize = new Size(800, 900);
            Controls.Add(browser);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Visma Online";
            Load += new EventHandler(VismaEAAuth_Load);
            ResumeLayout(false);
        }

        private void VismaEAAuth_Load(object sender, EventArgs e)
        {
            string url = m_WSUserType + "/connect/authorize?response_type=code&state=code&client_id=" + m_WSUserName + "&scope=ea%3Aapi%20ea%3Asales%20ea%3Apurchase%20ea%3Aaccounting%20offline_access&redirect_uri=" + HttpUtility.UrlEncode(RedirectURL);
            browser.Navigate(url);
        }

        private void browser_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            // Navigated is raised for every page of the sign-in; only the redirect carries the code.
            if (!e.Url.ToString().Contains("?code"))
                return;
            string code = HttpUtility.ParseQueryString(e.Url.Query)["code"];
            if (string.IsNullOrEmpty(code))
                return;

            string credentials = Convert.ToBase64String(Encoding.UTF8.GetBytes(string.Format("{0}:{1}", m_WSUserName, m_WSPassword)));
            var client = new RestClient(m_WSUserType);
            var request = new RestRequest("connect/token", Method.POST);
            request.AddHeader("Authorization", "basic " + credentials);
            request.AddHeader("Content-Type", "application/x-www-form-urlencoded;charset=UTF-8");
            request.AddParameter("grant_type", "authorization_code");
            request.AddParameter("code", code);
            request.AddParameter("redirect_uri", RedirectURL);
            var response = client.Execute<V_AccessToken>(request);
            if (response.IsSuccessful && response.Data.access_token != null)
            {
                m_Token = response.Data.access_token;
                DialogResult = DialogResult.OK;
            }
        }
    }
}
