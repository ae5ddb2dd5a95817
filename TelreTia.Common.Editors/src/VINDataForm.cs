/*
 * Edits one VINData record in a modal form whose rows are generated from two static lists of
 * column names. A constructor reads the record when it gets a positive ID. Build then fills a text
 * box per text column and a check box per flag column through the record's indexer. OK copies the
 * values back by the same index and writes the record; only a successful write links the order
 * line and closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// Edits the vehicle identification data (VINData row) of a scrapped or sold vehicle: opened
    /// from the VIN data list with the row's ID, or from an order line, which is then linked to
    /// the record through its VIN_ID.
    /// </summary>
    public class VINDataForm : Form
    {
        /// <summary>
        /// Each name serves both as the label or caption and as the record's column key; the
        /// control arrays below are indexed in step with these lists.
        /// </summary>
        private static readonly string[] m_TextColumns = { "VIN", "Make", "Model", "Color", "Year", "TitleJurisdiction", "TitleNumber", "Remarks" };
        private static readonly string[] m_FlagColumns = { "IntendedForExport", "IsATrailer", "IsExempt" };

        private readonly VINData m_VINData = new VINData();
        private readonly OrderLine m_OrderLine = null;
        private readonly TextBox[] m_Texts = new TextBox[m_TextColumns.Length];
        private readonly CheckBox[] m_Flags = new CheckBox[m_FlagColumns.Length];

        public VINDataForm(string vinDataID)
        {
            int id;
            // An empty, non-numeric or non-positive ID leaves m_VINData unread, so the fields show
            // what a fresh VINData holds.
            if (int.TryParse(vinDataID, out id) && id > 0) m_VINData.Read(id);
            Build();
        }

        public VINDataForm(OrderLine orderLine)
        {
            m_OrderLine = orderLine;
            int id;
            // orderLine must not be null, since its VIN_ID is read here; a line without a positive
            // VIN_ID also opens the form unread.
            if (int.TryParse(orderLine.VIN_ID, out id) && id > 0) m_VINData.Read(id);
            Build();
        }

        private void Build()
        {
            Text = "VIN";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;

            // Rows stack downward, text rows 27 px apart and flags 24. With 8 text and 3 flag
            // columns, the flags start at y = 228 and y ends at 300. The buttons then sit at 308
            // and the client height is 345.
            int y = 12;
            for (int i = 0; i < m_TextColumns.Length; i++)
            {
                Controls.Add(new Label { Text = m_TextColumns[i], Location = new Point(12, y + 3), AutoSize = true });
                m_Texts[i] = new TextBox { Location = new Point(140, y), Width = 220, Text = m_VINData[m_TextColumns[i]].ValueAsString() };
                Controls.Add(m_Texts[i]);
                y += 27;
            }
            for (int i = 0; i < m_FlagColumns.Length; i++)
            {
                m_Flags[i] = new CheckBox { Text = m_FlagColumns[i], Location = new Point(140, y), AutoSize = true, Checked = m_VINData[m_FlagColumns[i]].ValueAsBoolean() };
                Controls.Add(m_Flags[i]);
                y += 24;
            }

            Button btnOK = new Button { Text = "OK", Location = new Point(204, y + 8), Width = 75 };
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(285, y + 8), Width = 75 };
            btnOK.Click += new EventHandler(btnOK_Click);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(372, y + 45);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < m_TextColumns.Length; i++)
                m_VINData[m_TextColumns[i]].Value = m_Texts[i].Text.Trim();
            for (int i = 0; i < m_FlagColumns.Length; i++)
                m_VINData[m_FlagColumns[i]].Value = m_Flags[i].Checked;

            // btnOK has no DialogResult of its own, so a failed write returns here and the form
            // stays open with the edits and the order line unchanged.
            if (!m_VINData.Write()) return;
            if (m_OrderLine != null)
                m_OrderLine["VIN_ID"].Value = m_VINData.ID.ToString();
            DialogResult = DialogResult.OK;
        }
    }
}
