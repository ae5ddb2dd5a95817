/*
 * Fetches the named connections from the connectivity service at the given URL into a list. A
 * refresh runs on Load and again on the Refresh button. OK is enabled only while the list holds at
 * least one connection.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.UIControls
{
    /// <summary>
    /// Lists the database connections the connectivity web service offers. OK is possible once
    /// the service returns at least one connection.
    /// </summary>
    public class ManageConnections : Content
    {
        private readonly string m_ServiceUrl;
        private string m_DatabaseStructureFile;
        private ListView lvwConnections;
        private Label lblStatus;
        private Button btnRefresh;
        private Button btnOK;
        private Button btnCancel;

        public ManageConnections(string serviceUrl)
        {
            m_ServiceUrl = serviceUrl;

            Text = TabText = "Connections";
            ClientSize = new Size(560, 320);
            StartPosition = FormStartPosition.CenterScreen;

            lvwConnections = new ListView();
            lvwConnections.View = View.Details;
            lvwConnections.FullRowSelect = true;
            lvwConnections.Columns.Add("Name", 200);
            lvwConnections.Columns.Add("Provider", 200);
            lvwConnections.SetBounds(12, 12, 536, 230);
            lvwConnections.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            lblStatus = new Label();
            lblStatus.SetBounds(12, 250, 536, 20);
            lblStatus.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            btnRefresh = new Button(); btnRefresh.Text = "Refresh"; btnRefresh.SetBounds(12, 283, 75, 25);
            btnRefresh.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnRefresh.Click += new EventHandler(btnRefresh_Click);
            btnOK = new Button(); btnOK.Text = "OK"; btnOK.SetBounds(392, 283, 75, 25);
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel = new Button(); btnCancel.Text = "Cancel"; btnCancel.SetBounds(473, 283, 75, 25);
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.Click += new EventHandler(btnCancel_Click);

            Controls.AddRange(new Control[] { lvwConnections, lblStatus, btnRefresh, btnOK, btnCancel });
            // Hooks the refresh handler to Load, so the list is fetched as soon as the form
            // appears.
            Load += new EventHandler(btnRefresh_Click);
        }

        /// <summary>
        /// The schema file a chosen database is validated against (null when there is none).
        /// </summary>
        public string DatabaseStructureFile
        {
            get { return m_DatabaseStructureFile; }
            set { m_DatabaseStructureFile = value; }
        }

        /// <summary>
        /// Clears the list and disables OK before the call, so a failure leaves an empty list, OK
        /// disabled and the exception message in the status label. Each row's Tag holds its
        /// SerializableConnectionString, and the proxy is disposed after each fetch. For example,
        /// three results show "3 connection(s) at " followed by the URL.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            lvwConnections.Items.Clear();
            btnOK.Enabled = false;
            try
            {
                using (Weighing_System.Connectivity.Connectivity service = new Weighing_System.Connectivity.Connectivity())
                {
                    service.Url = m_ServiceUrl;
                    foreach (SerializableConnectionString connection in service.GetConnectionStrings())
                    {
                        ListViewItem item = new ListViewItem(connection.Name);
                        item.SubItems.Add(connection.ProviderName);
                        item.Tag = connection;
                        lvwConnections.Items.Add(item);
                    }
                }
                lblStatus.Text = lvwConnections.Items.Count + " connection(s) at " + m_ServiceUrl;
                btnOK.Enabled = lvwConnections.Items.Count > 0;
            }
            catch (Exception ex)
            {
                lblStatus.Text = ex.Message;
            }
        }

        /// <summary>
        /// Closes with OK even when no row is selected, since the button depends only on the item
        /// count.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes with Cancel.
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
