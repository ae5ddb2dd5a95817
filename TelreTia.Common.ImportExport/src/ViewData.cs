using System;
using System.Windows.Forms;
using System.Data;

namespace TelreTia.Common.ImportExport
{
    /// <summary>
    /// Class to view data in a grid format
    /// </summary>
    public class ViewData : Form
    {
        /// <summary>
        /// Define the DataTable
        /// </summary>
        private DataTable m_DataSource;
        /// <summary>
        /// Define the control used to show grid
        /// </summary>
        private DataGridView dgViewData;
        /// <summary>
        /// define container - added during forms designer
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Constructor
        /// </summary>
        public ViewData()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Gets or sets the DataTable
        /// </summary>
        public DataTable DataSource
        {
            // Set this before the form loads. The table is bound to the grid only once, in Load,
            // so later assignments do not reach the grid.
            get { return m_DataSource; }
            set { m_DataSource = value; }
        }

        /// <summary>
        /// Fires once during the form load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ViewData_Load(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            // With no table the grid stays empty and the error handler is not attached.
            if (m_DataSource != null)
            {
                dgViewData.DataSource = m_DataSource;
                dgViewData.AutoGenerateColumns = true;

                // The empty handler swallows cell values the grid cannot show or convert. Without
                // any handler, the grid raises its own error dialog for each such cell.
                dgViewData.DataError += new DataGridViewDataErrorEventHandler(dgViewData_DataError);
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// On data error in the datagrid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgViewData_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
        }

        /// <summary>
        /// On form closed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ViewData_FormClosed(object sender, FormClosedEventArgs e)
        {
            // This clears only the form's field. The grid keeps its own DataSource reference.
            DataSource = null;
        }

        /// <summary>
        /// Dispose of any component using the following function
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Automatically added with the form designer - call in the constructor
        /// </summary>
        private void InitializeComponent()
        {
            dgViewData = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)(dgViewData)).BeginInit();
            SuspendLayout();
            // 
            // dgViewData
            // 
            dgViewData.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgViewData.Dock = DockStyle.Fill;
            dgViewData.Location = new System.Drawing.Point(0, 0);
            dgViewData.Name = "dgViewData";
            dgViewData.Size = new System.Drawing.Size(547, 369);
            dgViewData.TabIndex = 0;
            // 
            // ViewData
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(547, 369);
            Controls.Add(dgViewData);
            Name = "ViewData";
            StartPosition = FormStartPosition.CenterParent;
            Text = "View Source Data";
            FormClosed += new FormClosedEventHandler(ViewData_FormClosed);
            Load += new EventHandler(ViewData_Load);
            ((System.ComponentModel.ISupportInitialize)(dgViewData)).EndInit();
            ResumeLayout(false);
        }
    }
}
