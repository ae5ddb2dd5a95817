/*
 * A dialog for picking a waste code from EWL.xml in the application folder. On load it restores
 * the saved window size and fills a grid from the file's first table. The filter box narrows that
 * grid through the table's DefaultView. OK, or a double-click on a row, copies the current row's
 * code and text into the two properties that callers read once the dialog has closed. The window
 * size is written back when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.Editors;

namespace TelreTia.Common.UIControls
{
    /// <summary>
    /// Picks a code from the European waste list kept in EWL.xml in the application folder (the same
    /// file the hazardous-waste editor looks codes up in: the code in the second column, its text in
    /// the third). SelectedWasteCode set before showing preselects that code; a comma-joined list of
    /// codes limits the list to those codes. OK returns the chosen code and its text. The window's
    /// size is kept per user in the SS_EWL setting ("width,height").
    /// </summary>
    public class EWLCodes : Content
    {
        /// <summary>
        /// Per-user setting key. RestoreSize and SaveSize both look it up under the current user.
        /// </summary>
        private const string m_SizeSetting = "SS_EWL";

        private readonly DataGridView dgvCodes;
        private readonly TextBox txtFilter;
        /// <summary>
        /// Stays null when EWL.xml is missing or has fewer than three columns. The filter handler
        /// checks for that.
        /// </summary>
        private DataTable m_Codes;
        private string m_SelectedWasteCode = string.Empty;
        private string m_SelectedWasteDescription = string.Empty;

        public EWLCodes()
        {
            Text = TabText = Editors.Properties.Resources.EWLCode;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(600, 450);

            txtFilter = new TextBox();
            txtFilter.Dock = DockStyle.Top;
            txtFilter.TextChanged += new EventHandler(txtFilter_TextChanged);

            dgvCodes = new DataGridView();
            dgvCodes.Dock = DockStyle.Fill;
            dgvCodes.ReadOnly = true;
            dgvCodes.AllowUserToAddRows = dgvCodes.AllowUserToDeleteRows = false;
            dgvCodes.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvCodes.MultiSelect = false;
            dgvCodes.RowHeadersVisible = false;
            dgvCodes.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvCodes.CellDoubleClick += new DataGridViewCellEventHandler(dgvCodes_CellDoubleClick);

            Panel pnlButtons = new Panel();
            pnlButtons.Dock = DockStyle.Bottom;
            pnlButtons.Height = 35;
            Button btnOK = new Button();
            btnOK.Text = Editors.Properties.Resources.OK;
            btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            // The buttons sit near the panel's right edge and are anchored right, so they stay
            // there when the panel is resized.
            btnOK.SetBounds(pnlButtons.Width - 162, 6, 75, 23);
            btnOK.Click += new EventHandler(btnOK_Click);
            Button btnCancel = new Button();
            btnCancel.Text = Editors.Properties.Resources.Cancel;
            btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnCancel.SetBounds(pnlButtons.Width - 81, 6, 75, 23);
            // On a modal dialog this closes with Cancel and leaves both selected values as they
            // were.
            btnCancel.DialogResult = DialogResult.Cancel;
            pnlButtons.Controls.AddRange(new Control[] { btnOK, btnCancel });

            AcceptButton = btnOK;
            CancelButton = btnCancel;
            // Docking is laid out from the end of the collection, so the Fill grid goes first. It
            // then takes only the space left by the top filter box and the bottom button panel.
            Controls.AddRange(new Control[] { dgvCodes, txtFilter, pnlButtons });
        }

        /// <summary>
        /// The chosen code; set before showing to preselect it (or a comma-joined list of codes to
        /// offer only those)
        /// </summary>
        public string SelectedWasteCode
        {
            get { return m_SelectedWasteCode; }
            set { m_SelectedWasteCode = value ?? string.Empty; }
        }

        /// <summary>
        /// The text of the chosen code
        /// </summary>
        public string SelectedWasteDescription
        {
            get { return m_SelectedWasteDescription; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The size is restored before the grid is filled. A missing or unreadable setting
            // keeps the 600x450 default set in the constructor.
            RestoreSize();
            LoadCodes();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            SaveSize();
            base.OnFormClosed(e);
        }

        private void LoadCodes()
        {
            string fileName = AppDomain.CurrentDomain.BaseDirectory + "EWL.xml";
            if (!File.Exists(fileName)) return;

            DataSet ds = new DataSet();
            ds.ReadXml(fileName);
            // Only the first table is used. Column 1 holds the code and column 2 the text, and
            // column 0 is hidden further down.
            if (ds.Tables.Count == 0 || ds.Tables[0].Columns.Count < 3) return;
            m_Codes = ds.Tables[0];

            // A comma-joined list offers only the codes listed
            string[] codes = m_SelectedWasteCode.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            // A single entry such as "170503" counts only as a code to preselect. A list needs at
            // least two non-empty entries, for example "170503, 170504".
            if (codes.Length > 1)
            {
                List<string> wanted = new List<string>();
                foreach (string code in codes) wanted.Add(code.Trim());
                // Rows are removed from the end so that the indices still to be visited stay
                // valid.
                for (int i = m_Codes.Rows.Count - 1; i >= 0; i--)
                    if (!wanted.Contains(m_Codes.Rows[i][1].ToString()))
                        m_Codes.Rows.RemoveAt(i);
                m_Codes.AcceptChanges();
            }

            dgvCodes.DataSource = m_Codes.DefaultView;
            if (dgvCodes.Columns.Count > 0) dgvCodes.Columns[0].Visible = false;

            // Looks for the row whose code equals the trimmed SelectedWasteCode and makes it
            // current, so that OK without a click returns it.
            foreach (DataGridViewRow row in dgvCodes.Rows)
            {
                if (row.Cells[1].Value != null && row.Cells[1].Value.ToString() == m_SelectedWasteCode.Trim())
                {
                    row.Selected = true;
                    dgvCodes.CurrentCell = row.Cells[1];
                    break;
                }
            }
        }

        private void txtFilter_TextChanged(object sender, EventArgs e)
        {
            if (m_Codes == null) return;
            // Escapes the typed text for a DataView filter. A quote is doubled, and [, * and % are
            // put in brackets so LIKE reads them as literal characters rather than wildcards.
            string text = txtFilter.Text.Replace("'", "''").Replace("[", "[[]").Replace("*", "[*]").Replace("%", "[%]");
            // Both columns are converted to strings so LIKE also works on a non-text column.
            // Typing "17 05" keeps rows whose code or text contains "17 05", and an empty box
            // removes the filter.
            m_Codes.DefaultView.RowFilter = text.Length == 0 ? string.Empty :
                string.Format("CONVERT([{0}], 'System.String') LIKE '%{2}%' OR CONVERT([{1}], 'System.String') LIKE '%{2}%'",
                    m_Codes.Columns[1].ColumnName, m_Codes.Columns[2].ColumnName, text);
        }

        private void dgvCodes_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on the header row (index -1) is ignored.
            if (e.RowIndex >= 0) btnOK_Click(sender, e);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // An empty or fully filtered grid has no current row. The dialog then stays open and
            // the selected values are left unchanged.
            if (dgvCodes.CurrentRow == null) return;
            m_SelectedWasteCode = Convert.ToString(dgvCodes.CurrentRow.Cells[1].Value);
            m_SelectedWasteDescription = Convert.ToString(dgvCodes.CurrentRow.Cells[2].Value);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void RestoreSize()
        {
            try
            {
                AppSetting setting = DBAccess.GetAppSetting(m_SizeSetting, string.Empty, null, null, EDLibrary.CurrentUser);
                if (!setting.IsNew)
                {
                    string[] size = setting.Value.Split(',');
                    // The stored value is "width,height", for example "640,480". Any parse or
                    // lookup error is caught and ignored.
                    ClientSize = new Size(Convert.ToInt32(size[0]), Convert.ToInt32(size[1]));
                }
            }
            catch { }
        }

        private void SaveSize()
        {
            try
            {
                AppSetting setting = DBAccess.GetAppSetting(m_SizeSetting, string.Empty, null, null, EDLibrary.CurrentUser);
                // A failed write is ignored, so closing never fails because of the size setting.
                setting.Value = ClientSize.Width + "," + ClientSize.Height;
                setting.Write();
            }
            catch { }
        }
    }
}
