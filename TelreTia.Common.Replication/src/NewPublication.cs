/*
 * Dialog that collects publisher connection details and database and publication names. On OK it
 * creates a merge publication through SQL Server Replication Management Objects. The text boxes
 * are built from m_Fields in order, so m_TextBoxes[0] to [4] hold Publisher, PublisherUser,
 * PublisherPassword, PublisherDatabase and Publication.
 */
using System;
using System.Windows.Forms;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Replication;

namespace TelreTia.Common.Replication
{
    /// <summary>
    /// Creates a merge publication of a database on the publisher server.
    /// </summary>
    public class NewPublication : Form
    {
        /// <summary>
        /// This order fixes both the layout rows and the indices read in btnOK_Click, so reordering
        /// entries changes which box feeds which argument. Names ending in "Password" get masked
        /// boxes.
        /// </summary>
        private static readonly string[] m_Fields = new string[] { "Publisher", "PublisherUser", "PublisherPassword", "PublisherDatabase", "Publication" };

        private TextBox[] m_TextBoxes;
        private Button btnOK;
        private Button btnCancel;

        public NewPublication()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The connection logs in with SQL Server authentication, using the user and password
            // typed in.
            ServerConnection publisherConn = new ServerConnection(m_TextBoxes[0].Text, m_TextBoxes[1].Text, m_TextBoxes[2].Text);
            try
            {
                Cursor = Cursors.WaitCursor;
                publisherConn.Connect();

                MergePublication publication = new MergePublication();
                publication.ConnectionContext = publisherConn;
                publication.DatabaseName = m_TextBoxes[3].Text;
                publication.Name = m_TextBoxes[4].Text;
                publication.Create();

                // Only success sets DialogResult. On an exception the message is shown and the
                // dialog stays open for correction.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs on both paths, so the connection is released when Connect or Create fails.
                publisherConn.Disconnect();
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
            this.Name = "NewPublication";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New publication";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
