using System;
using System.IO;
using System.Windows.Forms;

namespace TelreTia.Common.UIControls
{
    /// <summary>
    /// A docked web view: the help pages and the ticket help. An address that is not absolute is
    /// taken as a file beside the program; the page, when given, is appended to it.
    /// </summary>
    public class Browser : Content
    {
        private WebBrowser webBrowser;
        private readonly string m_Address;

        public Browser(string address, string title, string page)
        {
            string target = string.IsNullOrEmpty(page) ? address : address.TrimEnd('/', '\\') + "/" + page;
            Uri uri;
            if (!Uri.TryCreate(target, UriKind.Absolute, out uri))
                uri = new Uri(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, target));
            m_Address = uri.AbsoluteUri;

            webBrowser = new WebBrowser();
            webBrowser.Dock = DockStyle.Fill;
            Controls.Add(webBrowser);

            Text = TabText = title;
            Load += new EventHandler(Browser_Load);
        }

        private void Browser_Load(object sender, EventArgs e)
        {
            webBrowser.Navigate(m_Address);
        }
    }
}
