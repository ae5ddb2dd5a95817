/*
 * Dialog with twelve fields describing subscriber, publisher, publication and web settings. On OK
 * it copies every field into a new row shaped like the Subscriptions table, then connects to the
 * subscriber and looks up the merge pull subscription through Replication Management Objects. If
 * the subscription is missing, the code creates it, or raises an error when ConnectToExisting is
 * set. Only then is the row handed to Program.AppSubscriptions.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Replication;

namespace TelreTia.Common.Replication
{
    /// <summary>
    /// Enters a pull subscription. It is created on the subscriber, or with ConnectToExisting only
    /// looked up there, and then added to the subscriptions this machine synchronises.
    /// </summary>
    public class NewSubscription : Form
    {
        /// <summary>
        /// Each name is both the label text and a column name of the "Subscriptions" table.
        /// Assigning a name the table lacks throws ArgumentException.
        /// </summary>
        private static readonly string[] m_Fields = new string[] { "Subscriber", "SubscriberDatabase", "SubscriberUser", "SubscriberPassword",
            "Publisher", "PublisherDatabase", "PublisherUser", "PublisherPassword", "Publication",
            "WebUrl", "WebSiteUser", "WebSitePassword" };

        private TextBox[] m_TextBoxes;
        private Button btnOK;
        private Button btnCancel;
        private bool m_ConnectToExisting;

        public NewSubscription()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The setter also retitles the form, so set it before the dialog is shown.
        /// </summary>
        public bool ConnectToExisting
        {
            get { return m_ConnectToExisting; }
            set
            {
                m_ConnectToExisting = value;
                Text = value ? "Connect to subscription" : "New subscription";
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Subscriptions subscriptions = new Subscriptions();
            // NewRow gives a detached row with the table's schema. It is filled here and passed
            // on, never added to this table.
            DataRow row = subscriptions.Tables["Subscriptions"].NewRow();
            for (int i = 0; i < m_Fields.Length; i++)
                row[m_Fields[i]] = m_TextBoxes[i].Text;

            ServerConnection subscriberConn = new ServerConnection((string)row["Subscriber"], (string)row["SubscriberUser"], (string)row["SubscriberPassword"]);
            try
            {
                Cursor = Cursors.WaitCursor;
                subscriberConn.Connect();

                MergePullSubscription subscription = new MergePullSubscription();
                subscription.ConnectionContext = subscriberConn;
                subscription.DatabaseName = (string)row["SubscriberDatabase"];
                subscription.PublisherName = (string)row["Publisher"];
                subscription.PublicationDBName = (string)row["PublisherDatabase"];
                subscription.PublicationName = (string)row["Publication"];

                // LoadProperties returns false when no subscription with these publisher, database
                // and publication names exists in the subscriber database. Only that case leads to
                // Create or, in connect mode, to the error.
                if (!subscription.LoadProperties())
                {
                    if (ConnectToExisting)
                        throw new ApplicationException(string.Format("A subscription to '{0}' does not exist on {1}", row["Publication"], row["Subscriber"]));
                    subscription.Create();
                }

                // Reached only after the subscription exists on the server, so a failed connect or
                // create never adds an entry.
                Program.AppSubscriptions.AddSubscription(row);
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Disconnects on every path, including the error raised in connect mode.
                subscriberConn.Disconnect();
                Cursor = Cursors.Default;
            }
        }

        private void InitializeComponent()
        {
            this.m_TextBoxes = new TextBox[m_Fields.Length];
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            for (int i = 0; i < m_Fields.Length; i++)
            {
                Label label = new Label();
                label.AutoSize = true;
                label.Location = new System.Drawing.Point(12, 15 + i * 26);
                label.Text = m_Fields[i] + ":";
                this.m_TextBoxes[i] = new TextBox();
                this.m_TextBoxes[i].Name = "txt" + m_Fields[i];
                this.m_TextBoxes[i].Location = new System.Drawing.Point(140, 12 + i * 26);
                this.m_TextBoxes[i].Size = new System.Drawing.Size(220, 20);
                this.m_TextBoxes[i].UseSystemPasswordChar = m_Fields[i].EndsWith("Password");
                this.Controls.Add(label);
                this.Controls.Add(this.m_TextBoxes[i]);
            }
            this.btnOK.Location = new System.Drawing.Point(204, 14 + m_Fields.Length * 26);
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(285, 14 + m_Fields.Length * 26);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(374, 50 + m_Fields.Length * 26);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewSubscription";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New subscription";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
