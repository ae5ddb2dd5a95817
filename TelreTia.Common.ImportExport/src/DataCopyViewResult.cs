using System.Data;
using System.Windows.Forms;

namespace TelreTia.Common.ImportExport
{
    /// <summary>
    /// Shows a generated copy script (ViewScript page) with the source rows it was built from
    /// (ViewData page).
    /// </summary>
    public class DataCopyViewResult : Form
    {
        private TabControl tabResult;
        private TabPage tpScript;
        private TabPage tpData;
        private ViewScript m_ScriptView = new ViewScript();
        private ViewData m_DataView = new ViewData();

        public DataCopyViewResult()
        {
            InitializeComponent();
            Embed(m_ScriptView, tpScript);
            Embed(m_DataView, tpData);
        }

        public void SetData(string script, DataTable table)
        {
            m_ScriptView.SourceScript = script;
            m_DataView.DataSource = table;
        }

        internal static void Embed(Form form, TabPage page)
        {
            form.TopLevel = false;
            form.FormBorderStyle = FormBorderStyle.None;
            form.Dock = DockStyle.Fill;
            page.Controls.Add(form);
            form.Visible = true;
        }

        private void InitializeComponent()
        {
            this.tabResult = new System.Windows.Forms.TabControl();
            this.tpScript = new System.Windows.Forms.TabPage();
            this.tpData = new System.Windows.Forms.TabPage();
            this.tabResult.SuspendLayout();
            this.SuspendLayout();
            this.tabResult.Controls.Add(this.tpScript);
            this.tabResult.Controls.Add(this.tpData);
            this.tabResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabResult.Name = "tabResult";
            this.tpScript.Name = "tpScript";
            this.tpScript.Text = "Script";
            this.tpData.Name = "tpData";
            this.tpData.Text = "Data";
            this.ClientSize = new System.Drawing.Size(640, 420);
            this.Controls.Add(this.tabResult);
            this.Name = "DataCopyViewResult";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "View result";
            this.tabResult.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
