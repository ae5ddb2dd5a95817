/*
 * Hosts a SQL editor above a tab control of results, docked as a document. F5 or the toolbar
 * button calls Execute. Execute sends the selected text, or the whole text, to
 * Engine.ExtecuteSQLReturnDataset. ShowResult then rebuilds one read-only grid tab per returned
 * table, and the status strip reports the table count or the error message.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.UIControls
{
	/// <summary>
	/// A docked window where an administrator runs SQL on the database and sees the result tables
	/// </summary>
	public class SqlQueryAnalyzer : Content
	{
		private readonly SyntaxHighlightingTextBox txtQuery;
		private readonly TabControl tabResults;
		private readonly ToolStripStatusLabel lblStatus;

		public SqlQueryAnalyzer()
		{
			ToolStrip tsMain = new ToolStrip();
			ToolStripButton tsbExecute = new ToolStripButton("Execute (F5)");
			tsbExecute.Click += new EventHandler(tsbExecute_Click);
			tsMain.Items.Add(tsbExecute);

			txtQuery = new SyntaxHighlightingTextBox();
			txtQuery.Dock = DockStyle.Fill;
			txtQuery.WordWrap = false;
			txtQuery.AcceptsTab = true;
			txtQuery.Font = new Font(FontFamily.GenericMonospace, 10F);
			// Characters at which the highlighter splits words.
			txtQuery.Seperators.AddRange(new[] { ' ', '\n', '\t', ',', '(', ')', '=' });
			// Single-quoted text, which may span lines, in red; text from -- to end of line in
			// green.
			txtQuery.AddHighlightDescriptor(DescriptorRecognition.Regular, "'", DescriptorType.StartEndMultiline, "'", Color.Red, null, false);
			txtQuery.AddHighlightDescriptor(DescriptorRecognition.Regular, "--", DescriptorType.SameLineOnly, "\n", Color.Green, null, false);

			tabResults = new TabControl();
			tabResults.Dock = DockStyle.Fill;

			SplitContainer split = new SplitContainer();
			split.Dock = DockStyle.Fill;
			split.Orientation = Orientation.Horizontal;
			split.Panel1.Controls.Add(txtQuery);
			split.Panel2.Controls.Add(tabResults);

			StatusStrip ssMain = new StatusStrip();
			lblStatus = new ToolStripStatusLabel();
			ssMain.Items.Add(lblStatus);

			// Docking runs from last added: the status strip takes the bottom, the tool strip the
			// top, and the split container fills the rest.
			Controls.Add(split);
			Controls.Add(tsMain);
			Controls.Add(ssMain);
			Name = "SqlQueryAnalyzer";
			Text = TabText = "SQL Query";
			ClientSize = new Size(700, 500);
			ShowHint = DockState.Document;
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Caught here before the editor sees the key; returning true consumes it.
			if (keyData == Keys.F5)
			{
				Execute();
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		private void tsbExecute_Click(object sender, EventArgs e)
		{
			Execute();
		}

		/// <summary>
		/// Runs the selected text, or the whole query when nothing is selected
		/// </summary>
		private void Execute()
		{
			// For example, with "SELECT 1" and "SELECT 2" on two lines and only the second
			// selected, only "SELECT 2" runs.
			string query = txtQuery.SelectionLength > 0 ? txtQuery.SelectedText : txtQuery.Text;
			// Whitespace-only input leaves the results and status untouched.
			if (query.Trim().Length == 0) return;

			Cursor = Cursors.WaitCursor;
			try
			{
				DataSet result = Engine.ExtecuteSQLReturnDataset(query);
				ShowResult(result);
				// Two tables give "2 table(s) returned."; a statement returning no tables gives
				// "Query executed."
				lblStatus.Text = result.Tables.Count == 0 ? "Query executed." : string.Format("{0} table(s) returned.", result.Tables.Count);
			}
			catch (Exception ex)
			{
				// One level of inner exception is preferred, since it usually carries the
				// database's message; the old results stay shown.
				lblStatus.Text = ex.InnerException == null ? ex.Message : ex.InnerException.Message;
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		private void ShowResult(DataSet result)
		{
			// Old result pages are disposed and cleared so each run shows only its own tables.
			foreach (TabPage page in tabResults.TabPages)
				page.Dispose();
			tabResults.TabPages.Clear();
			for (int i = 0; i < result.Tables.Count; i++)
			{
				DataGridViewDoubleBuffered grid = new DataGridViewDoubleBuffered();
				grid.Dock = DockStyle.Fill;
				grid.ReadOnly = true;
				grid.AllowUserToAddRows = grid.AllowUserToDeleteRows = false;
				grid.DataSource = result.Tables[i];
				// Tabs are numbered from 1, e.g. "Result 1 (15 rows)".
				TabPage page = new TabPage(string.Format("Result {0} ({1} rows)", i + 1, result.Tables[i].Rows.Count));
				page.Controls.Add(grid);
				tabResults.TabPages.Add(page);
			}
		}
	}
}
