/*
 * Opens SQL Server connections to a source and a destination database from the typed credentials,
 * lists the source's user tables, and lets the user move tables between an available list and an
 * ordered selected list. Each table is one options object that travels between the lists, and the
 * option controls read from and write back into the selected one. Choosing a table counts its rows
 * on both sides. Generating builds a script that starts with USE for the destination database,
 * then deletes in reverse list order, then one INSERT per source row in list order, and shows it
 * in a result window. The two connections are opened by the Connect button and shared by the later
 * queries.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace TelreTia.Common.ImportExport
{
	/// <summary>
	/// Form that opens a source and a destination connection, lets the user choose and order source
	/// tables with per-table options, and builds a delete/insert script for the destination.
	/// </summary>
	public class DataCopy : System.Windows.Forms.Form
	{
        #region private data members
        /// <summary>
        /// Assigned and opened in CheckSourceConnection. Table listing, source row counts and the
        /// row reads behind every script run on it.
        /// </summary>
        public SqlConnection m_SourceConnection;
        /// <summary>
        /// Assigned and opened in CheckDatabaseConnection. Used for destination row counts and the
        /// replication range lookup, and handed to the data viewer.
        /// </summary>
        public SqlConnection m_DestinationConnection;

        /// <summary>
        /// Rebuilt by ProcessAvailableSteps as the source tables not yet selected. The available
        /// list box is refilled from it, and its count bounds the index restored after a refresh.
        /// </summary>
        private ArrayList m_AvailableTables = new ArrayList();
        /// <summary>
        /// The ordered selection. The selected list box is refilled from it, and that order decides
        /// delete and insert order in the generated script.
        /// </summary>
        private ArrayList m_SelectedTables = new ArrayList();
        /// <summary>
        /// Every table read from the source, filled once by LoadSourceTables. The other two lists
        /// hold the same objects, taken from this set.
        /// </summary>
        private ArrayList m_SourceTables = new ArrayList();
        /// <summary>
        /// Name of the table last shown in details, which can come from either list. View data
        /// opens this table, so it can differ from the table whose options are shown.
        /// </summary>
        private string m_SelectedTablename = string.Empty;
        #endregion

        #region UI Stuff

        private Label label1;
        private GroupBox grpSource;
        private TextBox txtSourcePassword;
        private Label label3;
        private TextBox txtSourceUserName;
        private Label label2;
        private TextBox txtSourceServerName;
        private GroupBox grpDestination;
        private TextBox txtDestinationPassword;
        private Label label4;
        private TextBox txtDestinationUserName;
        private Label label5;
        private TextBox txtDestinationServerName;
        private Label label6;
        private GroupBox groupBox3;
        private Button btnDown;
        private Button btnUp;
        private Button btnRemove;
        private Button btnAdd;
        private ListBox lstSelectedTables;
        private ListBox lstAvailableTables;
        private Label lblAvailable;
        private Label lblProgramSteps;
        private TextBox txtSourceDatabase;
        private Label label7;
        private TextBox txtDestinationDatabase;
        private Label label8;
        private Button btnConnect;
        private Label label9;
        private ImageList imageList2;
        private Button btnDeleteAll;
        private Label lblDetails;
        private Label lblDetailsFor;
        private Button btnViewData;
        private GroupBox groupBox5;
        private GroupBox groupBox4;
        private Label lblOptions;
        private CheckBox chkEnforceReplicationRange;
        private Button btnViewResult;
        private TextBox txtAdditionalCriteria;
        private CheckBox chkOnlyRowsMissing;
        private Label label12;
        private CheckBox chkDeleteDestination;
        private Button btnGenerate;
        private Label lblOptions1;
        private Label lblDetailsFor1;
        private CheckBox chkIdentityInsert;
        /// <summary>
        /// Container that owns the image list, so Dispose can release it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Constructors

        public DataCopy()
		{
			// Wires the event handlers: both lists run GetDetails on click, and the available list
			// also on index change. The option controls and most buttons start disabled.
			InitializeComponent();
		}

        #endregion

        #region Private

        /// <summary>
        /// Connect button was pressed.
        /// Setup connections for both source and destination.
        /// </summary>
        private void btnConnect_Click(object sender, EventArgs e)
        {
            // A failure while connecting skips the lock below, so the inputs stay editable for
            // another attempt.
            try
            {
                // Reset after the catch, because the catch does not rethrow.
                Cursor = Cursors.WaitCursor;

                // Both connections must be open before LoadSourceTables queries the source and
                // before GetDetails counts rows on either side.
                CheckSourceConnection();
                CheckDatabaseConnection();
                LoadSourceTables();
                // Clears and refills both list boxes from the lists. The selected list is still
                // empty here.
                RefreshLists();


                // LoadSourceTables appends to m_SourceTables, so connecting a second time would
                // list every table twice. Locking the connection inputs prevents that.
                btnConnect.Enabled = grpSource.Enabled = grpDestination.Enabled = false;
                // Setting the index raises SelectedIndexChanged, which runs GetDetails for the
                // first table. With no tables this throws, and the catch below reports it.
                lstAvailableTables.SelectedIndex = 0;
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.ToString(), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Reached after success or after a caught failure, so the cursor is restored either
            // way.
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Creates the source connection.
        /// </summary>
        /// <throws>System.Data.SqlClient.SqlException</throws>
        private void CheckSourceConnection()
        {
            // Uses SQL Server authentication with the typed user and password. Open throws on a
            // bad server, login or database, and btnConnect_Click reports it.
            m_SourceConnection = new SqlConnection();
            m_SourceConnection.ConnectionString = "SERVER=" + txtSourceServerName.Text +
                                                  ";UID=" + txtSourceUserName.Text +
                                                  ";PWD=" + txtSourcePassword.Text +
                                                  ";Initial Catalog=" + txtSourceDatabase.Text + ";";
            m_SourceConnection.Open();
        }
        /// <summary>
        /// Creates the destination connection.
        /// </summary>
        /// <throws>System.Data.SqlClient.SqlException</throws> 
        private void CheckDatabaseConnection()
        {
            // Same construction as the source connection, built from the destination inputs.
            m_DestinationConnection = new SqlConnection();
            m_DestinationConnection.ConnectionString = "SERVER=" + txtDestinationServerName.Text +
                                                       ";UID=" + txtDestinationUserName.Text +
                                                       ";PWD=" + txtDestinationPassword.Text +
                                                       ";Initial Catalog=" + txtDestinationDatabase.Text + ";";
            m_DestinationConnection.Open();
        }

        /// <summary>
        /// Loads the source tables.
        /// </summary>
        private void LoadSourceTables()
        {
            // Lists user tables only, leaving out objects shipped with SQL Server, ordered by
            // name. Column 0 of sysobjects is the name.
            string sources = "SELECT * FROM sysobjects WHERE xtype = 'U' and OBJECTPROPERTY(id, 'IsMsShipped') = 0 ORDER BY name";
            SqlDataAdapter adapter = new SqlDataAdapter(sources, m_SourceConnection);
            DataTable tables = new DataTable();
            // The connection is already open, so Fill runs the query on it directly.
            adapter.Fill(tables);


            foreach (DataRow row in tables.Rows)
            {
                // Each table has one options object that moves between the lists, so options set
                // on a table stay with it.
                SelectedTableOptions t = new SelectedTableOptions(Convert.ToString(row[0]));

                // This list box entry lasts only until RefreshLists clears the box and refills it
                // from m_AvailableTables.
                lstAvailableTables.Items.Add(t);
                m_SourceTables.Add(t);
            }
        }

        /// <summary>
        /// User pressed the button to select a program step.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bntAdd_Click(object sender, EventArgs e)
        {
            // Read before RefreshLists rebuilds the list, so the position can be restored
            // afterwards.
            int index = lstAvailableTables.SelectedIndex;

            // Appends at the end, so a newly added table comes after every earlier selection in
            // script order.
            m_SelectedTables.Add(lstAvailableTables.SelectedItem as SelectedTableOptions);

            // The added table is no longer in m_AvailableTables, so it leaves the available box
            // here.
            RefreshLists();
            //select last item
            lstSelectedTables.SelectedIndex = lstSelectedTables.Items.Count - 1;

            try
            {
                // After the add, the same index points at the next available table. At the end of
                // the list it falls back to the previous one.
                if (index < m_AvailableTables.Count)
                    lstAvailableTables.SelectedIndex = index;
                else if (index > 0)
                    lstAvailableTables.SelectedIndex = index - 1;
            }
            catch { }

            // The selected list reacts only to Click, not to index changes, so the option controls
            // are refreshed explicitly after the selection is set in code.
            GetSelectionOptions();
        }
        /// <summary>
        /// Remove an item from the selected list.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            int index = lstSelectedTables.SelectedIndex;

            // The options object itself is removed, so it returns to the available list with the
            // options it had.
            m_SelectedTables.Remove(lstSelectedTables.SelectedItem);
            RefreshLists();

            try
            {
                // Selects the table above the removed one, or the new first table when the first
                // was removed.
                if (index > 0)
                    lstSelectedTables.SelectedIndex = index - 1;
                else
                    lstSelectedTables.SelectedIndex = index;
            }
            catch { }

            // Loads the options of the table now selected, or disables the controls when the
            // selection is empty.
            GetSelectionOptions();
        }
        /// <summary>
        /// Move up
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUp_Click(object sender, EventArgs e)
        {
            // Reordering works on m_SelectedTables, because RefreshLists rebuilds the list box
            // from it.
            int index = m_SelectedTables.IndexOf(lstSelectedTables.SelectedItem);

            // Index 0 (already first) or -1 (nothing selected) leaves the order unchanged.
            // Example: [A, B, C] with B at 1 becomes [A, C] after RemoveAt, then [B, A, C] after
            // Insert at 0, and index 0 is selected.
            if (index > 0)
            {
                SelectedTableOptions table = m_SelectedTables[index] as SelectedTableOptions;
                m_SelectedTables.RemoveAt(index);
                m_SelectedTables.Insert(index - 1, table);

                RefreshLists();

                // Selects the moved table again, because RefreshLists reset the selection to the
                // first item.
                lstSelectedTables.SelectedIndex = index - 1;
            }
        }
        /// <summary>
        /// Move down
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDown_Click(object sender, EventArgs e)
        {
            int index = m_SelectedTables.IndexOf(lstSelectedTables.SelectedItem);

            // The last table, at index Count - 1, cannot move further down. Example: [A, B, C]
            // with A at 0 becomes [B, A, C], and A is selected at index 1.
            if (index < lstSelectedTables.Items.Count - 1)
            {
                SelectedTableOptions table = m_SelectedTables[index] as SelectedTableOptions;
                m_SelectedTables.RemoveAt(index);
                m_SelectedTables.Insert(index + 1, table);

                RefreshLists();

                lstSelectedTables.SelectedIndex = index + 1;
            }
        }

        /// <summary>
        /// Refresh the interface.
        /// </summary>
        private void RefreshLists()
        {
            // StepsToList resets the selection to 0, so the user's position in the available list
            // is saved and restored.
            int index = lstAvailableTables.SelectedIndex;
            
            // The selected box is filled first. ProcessAvailableSteps reads m_SelectedTables, so
            // the available list is rebuilt after it and shown last.
            StepsToList(m_SelectedTables, lstSelectedTables);
            ProcessAvailableSteps();
            StepsToList(m_AvailableTables, lstAvailableTables);


            try
            {
                // Example: the fifth of five tables (index 4) is added. Four remain, 4 is not
                // below 4, so index 3, the new last table, is selected. Any error while setting
                // the index is ignored.
                if (index < m_AvailableTables.Count)
                    lstAvailableTables.SelectedIndex = index;
                else if (index > 0)
                    lstAvailableTables.SelectedIndex = index - 1;
            }
            catch { }
        }

        /// <summary>
        /// Calculates the available steps.
        /// </summary>
        private void ProcessAvailableSteps()
        {
            // Available tables are the source tables minus the selected ones, kept in source
            // order.
            m_AvailableTables.Clear();

            // Goes through m_SourceTables, so a table leaves the available list exactly while it
            // is in m_SelectedTables.
            foreach (SelectedTableOptions table in m_SourceTables)
            {
                if (!m_SelectedTables.Contains(table))
                    m_AvailableTables.Add(table);
            }
        }
        /// <summary>
        /// Replaces a list box's items with the given options objects in list order, and the box
        /// shows each one through its ToString. The available box has Sorted set, so it orders its
        /// items by that text.
        /// </summary>
        private void StepsToList(ArrayList steps, ListBox lst)
        {
            lst.Items.Clear();

            foreach (SelectedTableOptions step in steps)
                lst.Items.Add(step);

            // On the available box this raises SelectedIndexChanged, so each refill of that box
            // runs the row count queries for its first table.
            if (lst.Items.Count > 0) lst.SelectedIndex = 0;

            // Button states are set on every fill. The last fill in RefreshLists sees the final
            // counts of both lists.
            btnAdd.Enabled = lstAvailableTables.Items.Count > 0;
            btnRemove.Enabled = lstSelectedTables.Items.Count > 0;
            btnUp.Enabled = btnDown.Enabled = m_SelectedTables.Count > 1;
            btnDeleteAll.Enabled = m_SelectedTables.Count > 0;
        }
        #endregion

        /// <summary>
        /// Brackets the name and doubles any ']' so it stays one identifier: a]b becomes [a]]b].
        /// Null becomes [].
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Empties the selection and returns every source table to the available list. The options
        /// objects keep the values set on them.
        /// </summary>
        private void btnDeleteAll_Click(object sender, EventArgs e)
        {
            lstSelectedTables.Items.Clear();
            m_SelectedTables.Clear();
            m_AvailableTables.Clear();

            foreach (SelectedTableOptions t in m_SourceTables)
                m_AvailableTables.Add(t);

            RefreshLists();
            lstAvailableTables.Focus();
        }

        /// <summary>
        /// Runs for clicks on either list and for index changes on the available list. The sender
        /// decides which table is counted.
        /// </summary>
        private void GetDetails(object sender, EventArgs e)
        {
            // A null selection, such as a click on an empty list, skips the queries but still
            // refreshes the option controls below.
            if ((sender as ListBox).SelectedItem != null)
            {
                try
                {
                    lblDetails.Text = string.Empty;
                    // Kept for View data and for the details caption.
                    m_SelectedTablename = (sender as ListBox).SelectedItem.ToString();
                    SqlCommand command = new SqlCommand();

                    command.Connection = m_SourceConnection;
                    command.CommandType = CommandType.Text;
                    // Returns -1 instead of failing when no object of that name exists, so a table
                    // missing on one side can still be reported.
                    command.CommandText = "IF EXISTS (SELECT * FROM sysobjects WHERE name = @name) SELECT count(*) FROM " + QuoteIdentifier(m_SelectedTablename) + " ELSE SELECT -1";
                    // The name is a parameter in the existence test. In the FROM clause it must be
                    // written into the text, which is why QuoteIdentifier brackets it.
                    command.Parameters.AddWithValue("@name", m_SelectedTablename);
                    lblDetails.Text += m_SelectedTablename + "\r\n";
                    // The source count is printed as returned. The name came from the source's own
                    // table list, so the -1 marker is not translated here.
                    lblDetails.Text += " -> " + command.ExecuteScalar() + " records in source\r\n";

                    // A new command is built because the first one holds the source connection and
                    // its own @name parameter.
                    command = new SqlCommand();
                    command.Connection = m_DestinationConnection;
                    command.CommandType = CommandType.Text;
                    command.CommandText = "IF EXISTS (SELECT * FROM sysobjects WHERE name = @name) SELECT count(*) FROM " + QuoteIdentifier(m_SelectedTablename) + " ELSE SELECT -1";
                    command.Parameters.AddWithValue("@name", m_SelectedTablename);
                    string rowCount = command.ExecuteScalar().ToString();
                    // -1 is the marker from the IF EXISTS query above.
                    lblDetails.Text += " -> " + (rowCount == "-1" ? "Table is missing!" : (rowCount + " records in destination"));

                    // Enabled once a table has been counted on both sides without error.
                    btnViewData.Enabled = true;
                }
                catch (Exception exc)
                {
                    // Shows the error. The details label keeps whatever lines were written before
                    // the failure.
                    MessageBox.Show(exc.ToString(), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // Runs after success, after a failure and for a null selection alike.
            GetSelectionOptions();
        }
        /// <summary>
        /// Keeps the option panel in step with the selected list: loads the table's options,
        /// enables the controls only while a table is selected, and updates both captions.
        /// </summary>
        private void GetSelectionOptions()
        {
            if (lstSelectedTables.SelectedItem != null)
                RefreshTableOptions(lstSelectedTables.SelectedItem as SelectedTableOptions);

            // The option handlers write into the selected item, so the controls are enabled only
            // while a selected table exists.
            btnGenerate.Enabled = btnViewResult.Enabled = chkDeleteDestination.Enabled =
                chkEnforceReplicationRange.Enabled = chkOnlyRowsMissing.Enabled =
                txtAdditionalCriteria.Enabled = chkIdentityInsert.Enabled = (lstSelectedTables.SelectedItem != null);

            lblOptions1.Text = lstSelectedTables.SelectedItem != null ? lstSelectedTables.SelectedItem.ToString() : string.Empty;
            // The details caption follows the last counted table from either list, while the
            // options caption follows the selected list only.
            lblDetailsFor1.Text = !string.IsNullOrEmpty(m_SelectedTablename) ? m_SelectedTablename : string.Empty;
        }
        /// <summary>
        /// Setting the controls raises their change handlers. They write the same values back into
        /// this table's options, since it is the selected item, so nothing changes.
        /// </summary>
        private void RefreshTableOptions(SelectedTableOptions table)
        {
            chkDeleteDestination.Checked = table.DeleteRowsInDestination;
            chkEnforceReplicationRange.Checked = table.EnforceReplicationIdentityRange;
            chkOnlyRowsMissing.Checked = table.OnlyRowsMissingInDestination;
            chkIdentityInsert.Checked = table.IdentityInsert;
            txtAdditionalCriteria.Text = table.Criteria;
        }

        /// <summary>
        /// Placeholder text until the first table is counted.
        /// </summary>
        private void DataCopy_Load(object sender, EventArgs e)
        {
            lblDetails.Text = "N/A";
        }

        /// <summary>
        /// Opens a modeless window for the table last shown in details and passes both connections
        /// to it.
        /// </summary>
        private void btnViewData_Click(object sender, EventArgs e)
        {
            DataCopyViewData dc = new DataCopyViewData();

            Cursor = Cursors.WaitCursor;
            dc.SetData(m_SourceConnection, m_DestinationConnection, m_SelectedTablename);
            dc.Show();
            Cursor = Cursors.Default;
        }

        private void btnViewResult_Click(object sender, EventArgs e)
        {
            DataCopyViewResult dc = new DataCopyViewResult();

            Cursor = Cursors.WaitCursor;

            // The rows are read once. The same DataTable feeds the insert text and the preview
            // grid, so GetSQLInsertScript does not read them again.
            DataTable table = GetDataTable(lstSelectedTables.SelectedItem as SelectedTableOptions);
            // The USE line makes the previewed script run against the destination database.
            dc.SetData("USE " + this.txtDestinationDatabase.Text + "\r\n\r\n" + GetSQLDeleteScript(lstSelectedTables.SelectedItem as SelectedTableOptions) + GetSQLInsertScript(lstSelectedTables.SelectedItem as SelectedTableOptions, table), table);
            dc.Show();

            Cursor = Cursors.Default;
        }
        /// <summary>
        /// Reads one table's rows from the source with the filter from GetSQLCriteria, which starts
        /// with " WHERE " or is empty. Example: table Orders with criteria X = 1 gives SELECT *
        /// FROM [Orders] WHERE (X = 1).
        /// </summary>
        private DataTable GetDataTable(SelectedTableOptions selectedTableOptions)
        {
            SqlDataAdapter dataAdapter = new SqlDataAdapter("SELECT * FROM " + QuoteIdentifier(selectedTableOptions.TableName) + GetSQLCriteria(selectedTableOptions), m_SourceConnection);
            DataTable table = new DataTable();

            // AddWithKey loads key and identity metadata, so an identity column gets AutoIncrement
            // set. Without it GetSQLInsertScript never detects the identity column.
            dataAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            dataAdapter.Fill(table);
            return table;
        }
        /// <summary>
        /// Writes one INSERT per row with the values as literals. When the table has an identity
        /// column and the table's IdentityInsert option is set, the statements sit between SET
        /// IDENTITY_INSERT ON and OFF.
        /// </summary>
        private string GetSQLInsertScript(SelectedTableOptions selectedTableOptions, DataTable table)
        {
            // A null table means the rows were not fetched yet. They are read here with the same
            // criteria.
            if (table == null)
                table = GetDataTable(selectedTableOptions);

            StringBuilder sb = new StringBuilder();
            bool identityInsert = false;
            // A SQL Server table has at most one identity column, so a single index is enough to
            // mark it.
            int identityColumn = -1;

            string[] columns = new string[table.Columns.Count];

            for (int c = 0; c < table.Columns.Count; c++)
            {
                // Column order follows the DataTable, which follows SELECT *, so the column list
                // and each row's values line up position by position.
                columns[c] = "[" + table.Columns[c].ColumnName + "]";

                if (table.Columns[c].AutoIncrement)
                {
                    identityColumn = c;
                    // The option is read only when an identity column exists. Tables without one
                    // get no IDENTITY_INSERT lines, whatever the option says.
                    identityInsert = selectedTableOptions.IdentityInsert;

                    if (!identityInsert)
                        columns[c] = string.Empty;
                }
            }
            
            // An excluded identity column leaves an empty entry in the list. Trim drops the comma
            // this leaves at either end: ("", "[Name]") joins to ", [Name]" and becomes " [Name]".
            string columnParameters = string.Join(", ", columns).Trim(new char[]{','});

            // SQL Server lets only one table per session have IDENTITY_INSERT ON. Every table's
            // block therefore switches it OFF again before the next table's block can switch it
            // ON.
            if (identityInsert)
                sb.Append("SET IDENTITY_INSERT [" + selectedTableOptions.TableName + "] ON\r\n\r\n");

            for (int i = 0; i < table.Rows.Count; i++)
            {
                object[] itemArray = table.Rows[i].ItemArray;
                // Each row becomes one statement on its own line, for example INSERT [T] ([ID],
                // [Name]) VALUES (1, 'A').
                sb.Append(string.Format("INSERT [{0}] ({1}) VALUES (", selectedTableOptions.TableName, columnParameters));

                for (int j = 0; j < itemArray.Length; j++)
                {
                    // When the identity value was skipped at j = 0, the builder still ends with
                    // "(", so no separator is written before the next value.
                    if (j > 0 & !sb.ToString().EndsWith("("))
                        sb.Append(", ");

                    // The type is the one Fill gave the DataTable column for the source column's
                    // SQL type.
                    Type columnType = table.Columns[j].DataType;

                    // NULL is checked first, so DBNull never reaches the conversions below.
                    if (table.Rows[i].IsNull(j))
                    {
                        sb.Append("NULL");
                    }
                    else if (columnType == typeof(int) || columnType == typeof(short))
                    {
                        // The identity value is written only under IDENTITY_INSERT. Otherwise
                        // nothing is appended and the destination assigns the value, matching the
                        // column list.
                        if ((identityColumn == j && identityInsert) || identityColumn != j)
                            sb.Append(itemArray[j]);
                    }
                    else if (columnType == typeof(decimal))
                        sb.Append(Convert.ToDecimal(itemArray[j]).ToString(System.Globalization.CultureInfo.InvariantCulture));
                    else if (columnType == typeof(float))
                        sb.Append(Convert.ToSingle(itemArray[j]).ToString(System.Globalization.CultureInfo.InvariantCulture));
                    else if (columnType == typeof(DateTime))
                        sb.Append(string.Format("'{0}'", Convert.ToDateTime(itemArray[j]).ToString(System.Globalization.CultureInfo.InvariantCulture).Replace("'", "''")));
                    else if (columnType == typeof(string))
                    {
                        // Doubling quotes keeps the literal closed: O'Brien is written as
                        // 'O''Brien'.
                        sb.Append(string.Format("'{0}'", itemArray[j].ToString().Replace("'", "''")));
                    }
                    else if (columnType == typeof(bool))
                    {
                        // Booleans become the bit literals 1 and 0.
                        if ((bool)itemArray[j])
                            sb.Append("1");
                        else
                            sb.Append("0");
                    }
                    else if (columnType == typeof(byte[]))
                    {
                        // Binary columns are written as NULL, so their content is not carried to
                        // the destination.
                        sb.Append("NULL");
                    }
                    else
                    {
                        // All remaining types, such as long, Guid or double, are written as quoted
                        // text from ToString().
                        sb.Append(string.Format("'{0}'", itemArray[j].ToString().Replace("'", "''")));
                    }

                }

                // Closes the VALUES list and ends the statement's line.
                sb.Append(")\r\n");
            }

            // Switches identity insert off again for this table before the script moves on.
            if (identityInsert)
                sb.Append("\r\nSET IDENTITY_INSERT [" + selectedTableOptions.TableName + "] OFF\r\n\r\n");
            
            return sb.ToString();
        }
        /// <summary>
        /// Example: table Orders with the option on gives "DELETE Orders" followed by a blank line.
        /// </summary>
        private string GetSQLDeleteScript(SelectedTableOptions selectedTableOptions)
        {
            // DELETE has no WHERE, so it removes every destination row regardless of the criteria
            // used for the inserts. The result is empty when the option is off.
            return selectedTableOptions.DeleteRowsInDestination ? "DELETE " + selectedTableOptions.TableName + "\r\n\r\n" : string.Empty;
        }
        /// <summary>
        /// Joins the user's criteria (in parentheses), the missing-ID filter and the replication
        /// range with AND. With criteria "X = 1" and only-missing set this gives " WHERE (X = 1)
        /// AND ID NOT IN (...)". With nothing set it returns an empty string.
        /// </summary>
        private string GetSQLCriteria(SelectedTableOptions selectedTableOptions)
        {
            string existingCriteria = string.Empty;

            // The parentheses keep an OR inside the user's text from binding with the conditions
            // ANDed after it.
            if (!string.IsNullOrEmpty(selectedTableOptions.Criteria))
                existingCriteria = "(" + selectedTableOptions.Criteria + ")";

            if (selectedTableOptions.OnlyRowsMissingInDestination)
            {
                string newCriteria = GetDestinationMissingIDCriteria(selectedTableOptions);

                // An empty condition is skipped, so no bare AND is left in the filter.
                if (!string.IsNullOrEmpty(newCriteria))
                    existingCriteria += (string.IsNullOrEmpty(existingCriteria) ? string.Empty : " AND ") + newCriteria;
            }

            if (selectedTableOptions.EnforceReplicationIdentityRange)
            {
                string newCriteria = GetDestinationEnforceReplicationIdentityRange(selectedTableOptions);

                // Example: with only this option set and constraint text ([ID] > 100), the method
                // returns " WHERE ([ID] > 100)".
                if (!string.IsNullOrEmpty(newCriteria))
                    existingCriteria += (string.IsNullOrEmpty(existingCriteria) ? string.Empty : " AND ") + newCriteria;
            }

            return string.IsNullOrEmpty(existingCriteria) ? string.Empty : " WHERE " + existingCriteria;
        }
        private string GetDestinationEnforceReplicationIdentityRange(SelectedTableOptions selectedTableOptions)
        {
            SqlCommand command = new SqlCommand();

            command.Connection = m_DestinationConnection;
            command.CommandType = CommandType.Text;
            // Reads the definition text of the destination table's check constraint named like
            // repl_identity_range. That text is used directly as a filter condition. No constraint
            // gives an empty string, so no condition is added.
            command.CommandText = "SELECT text FROM syscomments WHERE id = (SELECT id from sysobjects WHERE xtype = 'C' and name like 'repl_identity_range%' AND parent_obj = (SELECT id FROM sysobjects WHERE xtype = 'U' AND name = @name))";
            // A null table name is sent as DBNull. It matches no row, so the lookup yields nothing
            // and no condition is added.
            command.Parameters.AddWithValue("@name", (object)selectedTableOptions.TableName ?? DBNull.Value);
            object result = command.ExecuteScalar();

            return result == null ? string.Empty : result.ToString();
        }
        private string GetDestinationMissingIDCriteria(SelectedTableOptions selectedTableOptions)
        {
            // This condition runs in the SELECT on the source connection and names the destination
            // database. The destination database must therefore be reachable by that name from the
            // source server, and the table must have an ID column.
            return "ID NOT IN ( SELECT ID FROM " + this.txtDestinationDatabase.Text + ".." + selectedTableOptions.TableName + ")";
        }
        /// <summary>
        /// Builds the script for all selected tables in list order and opens it in a result window.
        /// </summary>
        private void btnGenerate_Click(object sender, EventArgs e)
        {
            string script = "USE " + txtDestinationDatabase.Text + "\r\n\r\n";


            // Deletes run from the last selected table to the first and inserts from first to
            // last. Referenced tables placed earlier in the list are emptied after, and filled
            // before, the tables that refer to them.
            for (int i = lstSelectedTables.Items.Count - 1; i >= 0; i--)
            {
                // Example: with Customers selected before Orders, the script deletes Orders,
                // deletes Customers, then inserts Customers, then Orders.
                script += GetSQLDeleteScript(lstSelectedTables.Items[i] as SelectedTableOptions);
            }


            for (int i = 0; i < lstSelectedTables.Items.Count; i++)
            {
                // Each table's rows are read with its own options. GetSQLInsertScript then uses
                // them as given.
                DataTable table = GetDataTable(lstSelectedTables.Items[i] as SelectedTableOptions);
                script += GetSQLInsertScript(lstSelectedTables.Items[i] as SelectedTableOptions, table);
            }


            DataCopyViewResult dc = new DataCopyViewResult();

            Cursor = Cursors.WaitCursor;
            // The script spans several tables, so no single row preview applies and an empty table
            // is passed.
            dc.SetData(script, new DataTable());
            dc.Show();

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Requires a selected table. The control is disabled otherwise.
        /// </summary>
        private void chkEnforceReplicationRange_CheckedChanged(object sender, EventArgs e)
        {
            (lstSelectedTables.SelectedItem as SelectedTableOptions).EnforceReplicationIdentityRange = chkEnforceReplicationRange.Checked;
        }

        /// <summary>
        /// Adds the ID NOT IN filter against the destination when this table's rows are read.
        /// </summary>
        private void chkOnlyRowsMissing_CheckedChanged(object sender, EventArgs e)
        {
            (lstSelectedTables.SelectedItem as SelectedTableOptions).OnlyRowsMissingInDestination = chkOnlyRowsMissing.Checked;
        }

        /// <summary>
        /// Decides whether the script starts this table with a DELETE of all its destination rows.
        /// </summary>
        private void chkDeleteDestination_CheckedChanged(object sender, EventArgs e)
        {
            (lstSelectedTables.SelectedItem as SelectedTableOptions).DeleteRowsInDestination = chkDeleteDestination.Checked;
        }

        /// <summary>
        /// Stored on every keystroke. GetSQLCriteria puts the text into the WHERE clause as
        /// written, inside parentheses.
        /// </summary>
        private void txtAdditionalCriteria_TextChanged(object sender, EventArgs e)
        {
            (lstSelectedTables.SelectedItem as SelectedTableOptions).Criteria = txtAdditionalCriteria.Text;
        }

        /// <summary>
        /// Takes effect only for tables with an identity column, as GetSQLInsertScript checks.
        /// </summary>
        private void chkIdentityInsert_CheckedChanged(object sender, EventArgs e)
        {
            (lstSelectedTables.SelectedItem as SelectedTableOptions).IdentityInsert = chkIdentityInsert.Checked;
        }


        #region UI Generated Code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Designer components are released only on an explicit dispose, not from a finalizer.
            if( disposing )
            {
                if (components != null) 
                {
                    // Releases the designer container, which owns the image list created with it.
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataCopy));
            this.label1 = new System.Windows.Forms.Label();
            this.grpSource = new System.Windows.Forms.GroupBox();
            this.txtSourceDatabase = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtSourcePassword = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtSourceUserName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtSourceServerName = new System.Windows.Forms.TextBox();
            this.grpDestination = new System.Windows.Forms.GroupBox();
            this.txtDestinationDatabase = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtDestinationPassword = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtDestinationUserName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtDestinationServerName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.chkIdentityInsert = new System.Windows.Forms.CheckBox();
            this.lblOptions1 = new System.Windows.Forms.Label();
            this.lblDetailsFor1 = new System.Windows.Forms.Label();
            this.lblDetailsFor = new System.Windows.Forms.Label();
            this.chkDeleteDestination = new System.Windows.Forms.CheckBox();
            this.btnViewResult = new System.Windows.Forms.Button();
            this.txtAdditionalCriteria = new System.Windows.Forms.TextBox();
            this.chkOnlyRowsMissing = new System.Windows.Forms.CheckBox();
            this.label12 = new System.Windows.Forms.Label();
            this.chkEnforceReplicationRange = new System.Windows.Forms.CheckBox();
            this.lblOptions = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.btnViewData = new System.Windows.Forms.Button();
            this.lblDetails = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnDeleteAll = new System.Windows.Forms.Button();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.label9 = new System.Windows.Forms.Label();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.lstSelectedTables = new System.Windows.Forms.ListBox();
            this.lstAvailableTables = new System.Windows.Forms.ListBox();
            this.lblAvailable = new System.Windows.Forms.Label();
            this.lblProgramSteps = new System.Windows.Forms.Label();
            this.btnConnect = new System.Windows.Forms.Button();
            this.btnGenerate = new System.Windows.Forms.Button();
            this.grpSource.SuspendLayout();
            this.grpDestination.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Server name";
            // 
            // grpSource
            // 
            this.grpSource.Controls.Add(this.txtSourceDatabase);
            this.grpSource.Controls.Add(this.label7);
            this.grpSource.Controls.Add(this.txtSourcePassword);
            this.grpSource.Controls.Add(this.label3);
            this.grpSource.Controls.Add(this.txtSourceUserName);
            this.grpSource.Controls.Add(this.label2);
            this.grpSource.Controls.Add(this.txtSourceServerName);
            this.grpSource.Controls.Add(this.label1);
            this.grpSource.Location = new System.Drawing.Point(12, 12);
            this.grpSource.Name = "grpSource";
            this.grpSource.Size = new System.Drawing.Size(337, 128);
            this.grpSource.TabIndex = 1;
            this.grpSource.TabStop = false;
            this.grpSource.Text = "Source";
            // 
            // txtSourceDatabase
            // 
            this.txtSourceDatabase.Location = new System.Drawing.Point(113, 93);
            this.txtSourceDatabase.Name = "txtSourceDatabase";
            this.txtSourceDatabase.Size = new System.Drawing.Size(198, 20);
            this.txtSourceDatabase.TabIndex = 7;
            this.txtSourceDatabase.Text = "TelreTia_JaneDoeJD";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(19, 96);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 13);
            this.label7.TabIndex = 6;
            this.label7.Text = "Database";
            // 
            // txtSourcePassword
            // 
            this.txtSourcePassword.Location = new System.Drawing.Point(113, 70);
            this.txtSourcePassword.Name = "txtSourcePassword";
            this.txtSourcePassword.Size = new System.Drawing.Size(198, 20);
            this.txtSourcePassword.TabIndex = 5;
            this.txtSourcePassword.Text = "YOUR_PASSWORD";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(19, 73);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Password";
            // 
            // txtSourceUserName
            // 
            this.txtSourceUserName.Location = new System.Drawing.Point(113, 48);
            this.txtSourceUserName.Name = "txtSourceUserName";
            this.txtSourceUserName.Size = new System.Drawing.Size(198, 20);
            this.txtSourceUserName.TabIndex = 3;
            this.txtSourceUserName.Text = "sa";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "User name";
            // 
            // txtSourceServerName
            // 
            this.txtSourceServerName.Location = new System.Drawing.Point(113, 25);
            this.txtSourceServerName.Name = "txtSourceServerName";
            this.txtSourceServerName.Size = new System.Drawing.Size(198, 20);
            this.txtSourceServerName.TabIndex = 1;
            this.txtSourceServerName.Text = "sqlhost.example\\sql2008";
            // 
            // grpDestination
            // 
            this.grpDestination.Controls.Add(this.txtDestinationDatabase);
            this.grpDestination.Controls.Add(this.label8);
            this.grpDestination.Controls.Add(this.txtDestinationPassword);
            this.grpDestination.Controls.Add(this.label4);
            this.grpDestination.Controls.Add(this.txtDestinationUserName);
            this.grpDestination.Controls.Add(this.label5);
            this.grpDestination.Controls.Add(this.txtDestinationServerName);
            this.grpDestination.Controls.Add(this.label6);
            this.grpDestination.Location = new System.Drawing.Point(355, 12);
            this.grpDestination.Name = "grpDestination";
            this.grpDestination.Size = new System.Drawing.Size(337, 128);
            this.grpDestination.TabIndex = 2;
            this.grpDestination.TabStop = false;
            this.grpDestination.Text = "Destination";
            // 
            // txtDestinationDatabase
            // 
            this.txtDestinationDatabase.Location = new System.Drawing.Point(113, 93);
            this.txtDestinationDatabase.Name = "txtDestinationDatabase";
            this.txtDestinationDatabase.Size = new System.Drawing.Size(198, 20);
            this.txtDestinationDatabase.TabIndex = 7;
            this.txtDestinationDatabase.Text = "TelreTia_JaneDoe";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(19, 96);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(53, 13);
            this.label8.TabIndex = 6;
            this.label8.Text = "Database";
            // 
            // txtDestinationPassword
            // 
            this.txtDestinationPassword.Location = new System.Drawing.Point(113, 70);
            this.txtDestinationPassword.Name = "txtDestinationPassword";
            this.txtDestinationPassword.Size = new System.Drawing.Size(198, 20);
            this.txtDestinationPassword.TabIndex = 5;
            this.txtDestinationPassword.Text = "YOUR_PASSWORD";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(19, 73);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "Password";
            // 
            // txtDestinationUserName
            // 
            this.txtDestinationUserName.Location = new System.Drawing.Point(113, 48);
            this.txtDestinationUserName.Name = "txtDestinationUserName";
            this.txtDestinationUserName.Size = new System.Drawing.Size(198, 20);
            this.txtDestinationUserName.TabIndex = 3;
            this.txtDestinationUserName.Text = "sa";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(19, 51);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(58, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "User name";
            // 
            // txtDestinationServerName
            // 
            this.txtDestinationServerName.Location = new System.Drawing.Point(113, 25);
            this.txtDestinationServerName.Name = "txtDestinationServerName";
            this.txtDestinationServerName.Size = new System.Drawing.Size(198, 20);
            this.txtDestinationServerName.TabIndex = 1;
            this.txtDestinationServerName.Text = "sqlhost.example\\sql2008";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(19, 28);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(67, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "Server name";
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox3.Controls.Add(this.chkIdentityInsert);
            this.groupBox3.Controls.Add(this.lblOptions1);
            this.groupBox3.Controls.Add(this.lblDetailsFor1);
            this.groupBox3.Controls.Add(this.lblDetailsFor);
            this.groupBox3.Controls.Add(this.chkDeleteDestination);
            this.groupBox3.Controls.Add(this.btnViewResult);
            this.groupBox3.Controls.Add(this.txtAdditionalCriteria);
            this.groupBox3.Controls.Add(this.chkOnlyRowsMissing);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.chkEnforceReplicationRange);
            this.groupBox3.Controls.Add(this.lblOptions);
            this.groupBox3.Controls.Add(this.groupBox5);
            this.groupBox3.Controls.Add(this.btnViewData);
            this.groupBox3.Controls.Add(this.lblDetails);
            this.groupBox3.Controls.Add(this.groupBox4);
            this.groupBox3.Controls.Add(this.btnDeleteAll);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.btnDown);
            this.groupBox3.Controls.Add(this.btnUp);
            this.groupBox3.Controls.Add(this.btnRemove);
            this.groupBox3.Controls.Add(this.btnAdd);
            this.groupBox3.Controls.Add(this.lstSelectedTables);
            this.groupBox3.Controls.Add(this.lstAvailableTables);
            this.groupBox3.Controls.Add(this.lblAvailable);
            this.groupBox3.Controls.Add(this.lblProgramSteps);
            this.groupBox3.Location = new System.Drawing.Point(12, 146);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(680, 508);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Tables";
            // 
            // chkIdentityInsert
            // 
            this.chkIdentityInsert.AutoSize = true;
            this.chkIdentityInsert.Checked = true;
            this.chkIdentityInsert.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIdentityInsert.Enabled = false;
            this.chkIdentityInsert.Location = new System.Drawing.Point(240, 435);
            this.chkIdentityInsert.Name = "chkIdentityInsert";
            this.chkIdentityInsert.Size = new System.Drawing.Size(88, 17);
            this.chkIdentityInsert.TabIndex = 74;
            this.chkIdentityInsert.Text = "Identity insert";
            this.chkIdentityInsert.UseVisualStyleBackColor = true;
            this.chkIdentityInsert.CheckedChanged += new System.EventHandler(this.chkIdentityInsert_CheckedChanged);
            // 
            // lblOptions1
            // 
            this.lblOptions1.AutoSize = true;
            this.lblOptions1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOptions1.Location = new System.Drawing.Point(68, 371);
            this.lblOptions1.Name = "lblOptions1";
            this.lblOptions1.Size = new System.Drawing.Size(39, 13);
            this.lblOptions1.TabIndex = 73;
            this.lblOptions1.Text = "Details";
            // 
            // lblDetailsFor1
            // 
            this.lblDetailsFor1.AutoSize = true;
            this.lblDetailsFor1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDetailsFor1.Location = new System.Drawing.Point(68, 311);
            this.lblDetailsFor1.Name = "lblDetailsFor1";
            this.lblDetailsFor1.Size = new System.Drawing.Size(39, 13);
            this.lblDetailsFor1.TabIndex = 72;
            this.lblDetailsFor1.Text = "Details";
            // 
            // lblDetailsFor
            // 
            this.lblDetailsFor.AutoSize = true;
            this.lblDetailsFor.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDetailsFor.Location = new System.Drawing.Point(46, 294);
            this.lblDetailsFor.Name = "lblDetailsFor";
            this.lblDetailsFor.Size = new System.Drawing.Size(145, 13);
            this.lblDetailsFor.TabIndex = 61;
            this.lblDetailsFor.Text = "Details for current table:";
            // 
            // chkDeleteDestination
            // 
            this.chkDeleteDestination.AutoSize = true;
            this.chkDeleteDestination.Enabled = false;
            this.chkDeleteDestination.Location = new System.Drawing.Point(240, 414);
            this.chkDeleteDestination.Name = "chkDeleteDestination";
            this.chkDeleteDestination.Size = new System.Drawing.Size(179, 17);
            this.chkDeleteDestination.TabIndex = 71;
            this.chkDeleteDestination.Text = "Delete rows in destionation table";
            this.chkDeleteDestination.UseVisualStyleBackColor = true;
            this.chkDeleteDestination.CheckedChanged += new System.EventHandler(this.chkDeleteDestination_CheckedChanged);
            // 
            // btnViewResult
            // 
            this.btnViewResult.Enabled = false;
            this.btnViewResult.Location = new System.Drawing.Point(542, 418);
            this.btnViewResult.Name = "btnViewResult";
            this.btnViewResult.Size = new System.Drawing.Size(75, 23);
            this.btnViewResult.TabIndex = 70;
            this.btnViewResult.Text = "View result";
            this.btnViewResult.UseVisualStyleBackColor = true;
            this.btnViewResult.Click += new System.EventHandler(this.btnViewResult_Click);
            // 
            // txtAdditionalCriteria
            // 
            this.txtAdditionalCriteria.Enabled = false;
            this.txtAdditionalCriteria.Location = new System.Drawing.Point(240, 458);
            this.txtAdditionalCriteria.Multiline = true;
            this.txtAdditionalCriteria.Name = "txtAdditionalCriteria";
            this.txtAdditionalCriteria.Size = new System.Drawing.Size(268, 40);
            this.txtAdditionalCriteria.TabIndex = 69;
            this.txtAdditionalCriteria.TextChanged += new System.EventHandler(this.txtAdditionalCriteria_TextChanged);
            // 
            // chkOnlyRowsMissing
            // 
            this.chkOnlyRowsMissing.AutoSize = true;
            this.chkOnlyRowsMissing.Checked = true;
            this.chkOnlyRowsMissing.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOnlyRowsMissing.Enabled = false;
            this.chkOnlyRowsMissing.Location = new System.Drawing.Point(240, 391);
            this.chkOnlyRowsMissing.Name = "chkOnlyRowsMissing";
            this.chkOnlyRowsMissing.Size = new System.Drawing.Size(206, 17);
            this.chkOnlyRowsMissing.TabIndex = 68;
            this.chkOnlyRowsMissing.Text = "Only rows missing in destionation table";
            this.chkOnlyRowsMissing.UseVisualStyleBackColor = true;
            this.chkOnlyRowsMissing.CheckedChanged += new System.EventHandler(this.chkOnlyRowsMissing_CheckedChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(147, 458);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(87, 13);
            this.label12.TabIndex = 67;
            this.label12.Text = "Additional criteria";
            // 
            // chkEnforceReplicationRange
            // 
            this.chkEnforceReplicationRange.AutoSize = true;
            this.chkEnforceReplicationRange.Enabled = false;
            this.chkEnforceReplicationRange.Location = new System.Drawing.Point(240, 370);
            this.chkEnforceReplicationRange.Name = "chkEnforceReplicationRange";
            this.chkEnforceReplicationRange.Size = new System.Drawing.Size(228, 17);
            this.chkEnforceReplicationRange.TabIndex = 66;
            this.chkEnforceReplicationRange.Text = "Enforce replication identity range validation";
            this.chkEnforceReplicationRange.UseVisualStyleBackColor = true;
            this.chkEnforceReplicationRange.CheckedChanged += new System.EventHandler(this.chkEnforceReplicationRange_CheckedChanged);
            // 
            // lblOptions
            // 
            this.lblOptions.AutoSize = true;
            this.lblOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOptions.Location = new System.Drawing.Point(46, 354);
            this.lblOptions.Name = "lblOptions";
            this.lblOptions.Size = new System.Drawing.Size(157, 13);
            this.lblOptions.TabIndex = 65;
            this.lblOptions.Text = "Options for selected table:";
            // 
            // groupBox5
            // 
            this.groupBox5.Location = new System.Drawing.Point(205, 354);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(431, 7);
            this.groupBox5.TabIndex = 64;
            this.groupBox5.TabStop = false;
            // 
            // btnViewData
            // 
            this.btnViewData.Enabled = false;
            this.btnViewData.Location = new System.Drawing.Point(542, 318);
            this.btnViewData.Name = "btnViewData";
            this.btnViewData.Size = new System.Drawing.Size(75, 23);
            this.btnViewData.TabIndex = 63;
            this.btnViewData.Text = "View data";
            this.btnViewData.UseVisualStyleBackColor = true;
            this.btnViewData.Click += new System.EventHandler(this.btnViewData_Click);
            // 
            // lblDetails
            // 
            this.lblDetails.AutoSize = true;
            this.lblDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDetails.Location = new System.Drawing.Point(237, 310);
            this.lblDetails.Name = "lblDetails";
            this.lblDetails.Size = new System.Drawing.Size(46, 13);
            this.lblDetails.TabIndex = 62;
            this.lblDetails.Text = "Details";
            // 
            // groupBox4
            // 
            this.groupBox4.Location = new System.Drawing.Point(205, 294);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(431, 7);
            this.groupBox4.TabIndex = 61;
            this.groupBox4.TabStop = false;
            // 
            // btnDeleteAll
            // 
            this.btnDeleteAll.Enabled = false;
            this.btnDeleteAll.ImageIndex = 4;
            this.btnDeleteAll.ImageList = this.imageList2;
            this.btnDeleteAll.Location = new System.Drawing.Point(323, 228);
            this.btnDeleteAll.Name = "btnDeleteAll";
            this.btnDeleteAll.Size = new System.Drawing.Size(34, 34);
            this.btnDeleteAll.TabIndex = 60;
            this.btnDeleteAll.UseVisualStyleBackColor = true;
            this.btnDeleteAll.Click += new System.EventHandler(this.btnDeleteAll_Click);
            // 
            // imageList2
            // 
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "nav_down_blue.ico");
            this.imageList2.Images.SetKeyName(1, "nav_left_red.ico");
            this.imageList2.Images.SetKeyName(2, "nav_right_green.ico");
            this.imageList2.Images.SetKeyName(3, "nav_up_blue.ico");
            this.imageList2.Images.SetKeyName(4, "Close.png");
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(355, 264);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(269, 13);
            this.label9.TabIndex = 59;
            this.label9.Text = "* Order is important because of relations between tables";
            this.label9.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnDown
            // 
            this.btnDown.Enabled = false;
            this.btnDown.ImageIndex = 0;
            this.btnDown.ImageList = this.imageList2;
            this.btnDown.Location = new System.Drawing.Point(323, 178);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(34, 34);
            this.btnDown.TabIndex = 58;
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnUp
            // 
            this.btnUp.Enabled = false;
            this.btnUp.ImageIndex = 3;
            this.btnUp.ImageList = this.imageList2;
            this.btnUp.Location = new System.Drawing.Point(323, 138);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(34, 34);
            this.btnUp.TabIndex = 57;
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Enabled = false;
            this.btnRemove.ImageIndex = 1;
            this.btnRemove.ImageList = this.imageList2;
            this.btnRemove.Location = new System.Drawing.Point(323, 89);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(34, 34);
            this.btnRemove.TabIndex = 56;
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Enabled = false;
            this.btnAdd.ImageIndex = 2;
            this.btnAdd.ImageList = this.imageList2;
            this.btnAdd.Location = new System.Drawing.Point(323, 49);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(34, 34);
            this.btnAdd.TabIndex = 55;
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.bntAdd_Click);
            // 
            // lstSelectedTables
            // 
            this.lstSelectedTables.FormattingEnabled = true;
            this.lstSelectedTables.Location = new System.Drawing.Point(358, 49);
            this.lstSelectedTables.Name = "lstSelectedTables";
            this.lstSelectedTables.Size = new System.Drawing.Size(259, 212);
            this.lstSelectedTables.TabIndex = 54;
            this.lstSelectedTables.Click += new System.EventHandler(this.GetDetails);
            // 
            // lstAvailableTables
            // 
            this.lstAvailableTables.FormattingEnabled = true;
            this.lstAvailableTables.Location = new System.Drawing.Point(71, 49);
            this.lstAvailableTables.Name = "lstAvailableTables";
            this.lstAvailableTables.Size = new System.Drawing.Size(250, 212);
            this.lstAvailableTables.Sorted = true;
            this.lstAvailableTables.TabIndex = 53;
            this.lstAvailableTables.SelectedIndexChanged += new System.EventHandler(this.GetDetails);
            this.lstAvailableTables.Click += new System.EventHandler(this.GetDetails);
            // 
            // lblAvailable
            // 
            this.lblAvailable.AutoSize = true;
            this.lblAvailable.Location = new System.Drawing.Point(175, 23);
            this.lblAvailable.Name = "lblAvailable";
            this.lblAvailable.Size = new System.Drawing.Size(74, 13);
            this.lblAvailable.TabIndex = 52;
            this.lblAvailable.Text = "Existing tables";
            this.lblAvailable.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblProgramSteps
            // 
            this.lblProgramSteps.AutoSize = true;
            this.lblProgramSteps.Location = new System.Drawing.Point(421, 23);
            this.lblProgramSteps.Name = "lblProgramSteps";
            this.lblProgramSteps.Size = new System.Drawing.Size(87, 13);
            this.lblProgramSteps.TabIndex = 51;
            this.lblProgramSteps.Text = "Selected tables *";
            this.lblProgramSteps.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnConnect
            // 
            this.btnConnect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnConnect.Location = new System.Drawing.Point(61, 663);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(75, 23);
            this.btnConnect.TabIndex = 4;
            this.btnConnect.Text = "Connect";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // btnGenerate
            // 
            this.btnGenerate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnGenerate.Enabled = false;
            this.btnGenerate.Location = new System.Drawing.Point(554, 663);
            this.btnGenerate.Name = "btnGenerate";
            this.btnGenerate.Size = new System.Drawing.Size(75, 23);
            this.btnGenerate.TabIndex = 5;
            this.btnGenerate.Text = "Generate";
            this.btnGenerate.UseVisualStyleBackColor = true;
            this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
            // 
            // DataCopy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(709, 695);
            this.Controls.Add(this.btnGenerate);
            this.Controls.Add(this.btnConnect);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.grpDestination);
            this.Controls.Add(this.grpSource);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "DataCopy";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "W8 Data Copy";
            this.Load += new System.EventHandler(this.DataCopy_Load);
            this.grpSource.ResumeLayout(false);
            this.grpSource.PerformLayout();
            this.grpDestination.ResumeLayout(false);
            this.grpDestination.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }


        #endregion
	}
}
