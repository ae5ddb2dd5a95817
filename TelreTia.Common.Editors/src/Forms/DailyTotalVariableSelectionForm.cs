/*
 * Shows the placeholders the converter could not map in a grid, one row each, with a drop-down of
 * daily total names that starts at "Not Sure". The converter passed in holds the file being
 * converted. OK hands each decided row to it for replacement and then has it write the file.
 * Cancel only closes, so nothing is written. The form keeps no state of its own beyond the
 * converter and the grid.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelreTia.Common.Editors.Forms
{
    /// <summary>
    /// Lets the user choose the var.DailyTotal.* name for each old placeholder the converter could
    /// not map by itself, then has the converter apply the choices and write the converted file.
    /// The options are the daily total names the receipt converter knows; spaces are dropped when
    /// the name is written.
    /// </summary>
    public class DailyTotalVariableSelectionForm : Form
    {
        /// <summary>
        /// The first entry is the value every row starts with and the one OK skips; the rest are
        /// the choices offered in the combo column.
        /// </summary>
        public static readonly string[] DailyTotalOptions =
        {
            "Not Sure",
            "Client Daily Total Count", "Client Daily Total Weight", "Client Daily Total M3stk", "Client Daily Total Dollar",
            "Client Project Daily Total Count", "Client Project Daily Total Weight", "Client Project Daily Total M3stk", "Client Project Daily Total Dollar",
            "Client Product Daily Total Count", "Client Product Daily Total Weight", "Client Product Daily Total M3stk", "Client Product Daily Total Dollar",
            "Project Product Client Daily Total Count", "Project Product Client Daily Total Weight", "Project Product Client Daily Total M3stk", "Project Product Client Daily Total Dollar",
            "Project Daily Total Count", "Project Daily Total Weight", "Project Daily Total M3stk", "Project Daily Total Dollar",
            "Project Product Daily Total Count", "Project Product Daily Total Weight", "Project Product Daily Total M3stk", "Project Product Daily Total Dollar",
            "Project All Product Daily Total Results",
            "Product Daily Total Count", "Product Daily Total Weight", "Product Daily Total M3stk", "Product Daily Total Dollar",
            "Project Vehicle Daily Total Count", "Project Vehicle Daily Total Weight", "Project Vehicle Daily Total M3stk", "Project Vehicle Daily Total Dollar",
            "Project Total Count", "Project Total Weight", "Project Total M3stk", "Project Total Dollar",
            "Project Product Total Count", "Project Product Total Weight", "Project Product Total M3stk", "Project Product Total Dollar",
            "Project Total Used Left"
        };

        /// <summary>
        /// Passed in by the caller; OK changes and saves the file through it.
        /// </summary>
        private readonly TxtConverterForm.OldToNewTxtConverter m_Converter;
        private DataGridView dgvVariables;

        /// <param name="variablesToChange">"line,variable,;" entries, as the converter collects them.</param>
        public DailyTotalVariableSelectionForm(TxtConverterForm.OldToNewTxtConverter converter, string variablesToChange)
        {
            m_Converter = converter;
            Text = "Daily total variables";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(560, 320);

            // Rows come only from the constructor's input, so adding and deleting rows is turned
            // off.
            dgvVariables = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            dgvVariables.Columns.Add(new DataGridViewTextBoxColumn { Name = "LineNumber", HeaderText = "Line", ReadOnly = true, FillWeight = 20 });
            dgvVariables.Columns.Add(new DataGridViewTextBoxColumn { Name = "currentVariable", HeaderText = "Variable", ReadOnly = true, FillWeight = 30 });
            DataGridViewComboBoxColumn selection = new DataGridViewComboBoxColumn { Name = "DailyTotalVariableSelection", HeaderText = "Daily total", FillWeight = 70 };
            selection.Items.AddRange(DailyTotalOptions);
            dgvVariables.Columns.Add(selection);

            foreach (string entry in variablesToChange.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = entry.Split(',');
                // An entry without a comma gives a single part and is skipped rather than added as
                // a half-filled row.
                if (parts.Length < 2) continue;
                dgvVariables.Rows.Add(parts[0], parts[1], DailyTotalOptions[0]);
            }

            Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            Button btnOK = new Button { Text = "OK", Location = new Point(392, 8), Width = 75 };
            Button btnCancel = new Button { Text = "Cancel", Location = new Point(473, 8), Width = 75 };
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Click += delegate { Close(); };
            buttons.Controls.Add(btnOK);
            buttons.Controls.Add(btnCancel);
            Controls.Add(dgvVariables);
            Controls.Add(buttons);
        }

        /// <summary>
        /// Rows left at "Not Sure" keep their old placeholder; the others are replaced before the
        /// file is written.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Commits a combo cell that is still being edited, so a choice made just before
            // clicking OK is seen in Value.
            dgvVariables.EndEdit();
            foreach (DataGridViewRow row in dgvVariables.Rows)
            {
                object choice = row.Cells["DailyTotalVariableSelection"].Value;
                // Null is checked as well as the default text, so a cell without a value is
                // skipped too rather than passed on.
                if (choice == null || choice.ToString().Contains("Not Sure")) continue;
                // The whole row is passed, so the converter reads the line and the choice from its
                // cells itself.
                m_Converter.ReplaceDailyVariablesWithUserSelection(row);
            }
            // Saving comes after every replacement and runs even when all rows were skipped, so
            // the file is still written with the old placeholders.
            m_Converter.CreateAndSave();
            Close();
        }
    }
}
