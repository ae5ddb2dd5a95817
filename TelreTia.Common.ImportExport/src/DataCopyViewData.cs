using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace TelreTia.Common.ImportExport
{
    /// <summary>
    /// Shows the rows of one table in the source and in the destination database side by side, each
    /// in a ViewData page.
    /// </summary>
    public class DataCopyViewData : Form
    {
        private TabControl tabData;
        private TabPage tpSource;
        private TabPage tpDestination;
        private ViewData m_SourceView = new ViewData();
        private ViewData m_DestinationView = new ViewData();

        public DataCopyViewData()
        {
            InitializeComponent();
            DataCopyViewResult.Embed(m_SourceView, tpSource);
            DataCopyViewResult.Embed(m_DestinationView, tpDestination);
        }

        public void SetData(SqlConnection source, SqlConnection destination, string tableName)
        {
            Text = "View data: " + tableName;
            m_SourceView.DataSource = ReadTable(source, tableName);
            m_DestinationView.DataSource = ReadTable(destination, tableName);
        }

        /// <summary>
        /// A table missing on that side gives no rows.
        /// </summary>
        private static DataTable ReadTable(SqlConnection connection, string tableName)
        {
            DataTable table = new DataTable(tableName);
            SqlCommand command = new SqlCommand("IF EXISTS (SELECT * FROM sysobjects WHERE name = @name) SELECT * FROM [" + tableName.Replace("]", "]]") + "]", connection);
            command.Parameters.AddWithValue("@name", tableName);
            new SqlDataAdapter(command).Fill(table);
            return table;
        }

        private void InitializeComponent()
        {
            this.tabData = new System.Windows.Forms.TabControl();
            this.tpSource = new System.Windows.Forms.TabPage();
            this.tpDestination = new System.Windows.Forms.TabPage();
            this.tabData.SuspendLayout();
            this.SuspendLayout();
            this.tabData.Controls.Add(this.tpSource);
            this.tabData.Controls.Add(this.tpDestination);
            this.tabData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabData.Name = "tabData";
            this.tpSource.Name = "tpSource";
            this.tpSource.Text = "Source";
            this.tpDestination.Name = "tpDestination";
            this.tpDestination.Text = "Destination";
            this.ClientSize = new System.Drawing.Size(640, 420);
            this.Controls.Add(this.tabData);
            this.Name = "DataCopyViewData";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "View data";
            this.tabData.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
