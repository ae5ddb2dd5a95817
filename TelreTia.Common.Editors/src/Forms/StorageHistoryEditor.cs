/*
 * Lists the storage history rows of one storage item for a single document type in a read-only
 * grid. It lets the user either edit one field of a row or flag and unflag rows as deleted,
 * depending on the mode passed in. The constructor derives the document type from the button name
 * and styles the grid, then Controller attaches handlers, runs a query whose column list comes
 * from the ColumnHeader enum, binds the first result table and formats columns. In edit mode a
 * double-click builds a small modal pop-up whose inputs depend on the runtime type of the cell
 * value. Its Save button re-reads the StorageHistory record by the row ID, applies the new value,
 * writes it with a change log and reloads the grid. DoubleClickEventSet tracks whether the
 * double-click handler is attached: it is detached while a pop-up is open and reattached when the
 * pop-up closes.
 */
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TelreTia.Common.Editors.Forms
{
    public partial class StorageHistoryEditor : Form
    {
        /// <summary>
        /// The member order is the SELECT column order built in GetCollection, so (int)ColumnHeader
        /// values double as grid column indexes. Reordering members changes both the query and
        /// every index-based lookup. UserID sits at position 11 even though the query aliases that
        /// column as Username.
        /// </summary>
        private enum ColumnHeader
        {
            ID,
            RefNo,
            RecordCreated,
            RecordEdited,
            RecordDeleted,
            DocumentType,
            DocumentDate,
            AmountIn,
            AmountOut,
            PriceIn,
            Remarks,
            UserID
        }

        #region Private Variables
        /// <summary>
        /// Result of the last GetCollection call; its first table is the grid's data source and is
        /// replaced on every reload.
        /// </summary>
        private DataSet m_Info;
        private Storage m_Storage;
        /// <summary>
        /// DocumentType filter for the query: 2, 3 or 4 as set by SetMovementType, and 0 if the
        /// button name matches none of the three words.
        /// </summary>
        private int m_Type;
        /// <summary>
        /// Compared case-sensitively with "edit" and "delete"; any other value leaves no
        /// double-click handler attached.
        /// </summary>
        private string m_Mode;
        /// <summary>
        /// The cell last double-clicked in edit mode; the pop-up builders and Save handlers read
        /// its row and column, so it must be set before they run.
        /// </summary>
        private DataGridViewCell m_Cell;
        /// <summary>
        /// True while a double-click handler is attached; SetEvents is skipped when it is set, so
        /// the handler is not added twice.
        /// </summary>
        private bool m_DoubleClickEventSet;
        #endregion Private Variables

        #region Public Properties

        public DataSet Info { get { return m_Info; } set { m_Info = value; } }
        public Storage Storage { get { return m_Storage; } set { m_Storage = value; } }
        public int Type { get { return m_Type; } set { m_Type = value; } }
        public string Mode { get { return m_Mode; } set { m_Mode = value; } }
        public DataGridViewCell Cell { get { return m_Cell; } set { m_Cell = value; } }
        public bool DoubleClickEventSet { get { return m_DoubleClickEventSet; } set { m_DoubleClickEventSet = value; } }

        #endregion Public Properties

        #region Initiations

        /// <summary>
        /// Parameterless path: no data is loaded and no handlers are attached.
        /// </summary>
        public StorageHistoryEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The order matters: Mode must be set before SetMovementType and SetupDataGridView, which
        /// both read it, and Storage before Controller, whose query uses Storage.ID.
        /// </summary>
        public StorageHistoryEditor(Storage info, string buttonName, string mode)
        {
            InitializeComponent();
            Mode = mode;
            SetMovementType(buttonName);
            Storage = info;
            SetupDataGridView();
            Controller();
        }

        #endregion Initiations

        #region Controllers

        /// <summary>
        /// Runs at construction and again after every successful write, so edits, deletions and
        /// recoveries appear at once. Handlers are attached only when no double-click handler is
        /// present; the grid is then re-queried and rebound to the first table.
        /// </summary>
        private void Controller()
        {
            if (!DoubleClickEventSet) SetEvents();
            GetCollection();
            DGV.DataSource = Info.Tables[0];
            if (Info != null)
            {
                FormatColumns();
            }
        }

        #endregion Controllers

        #region Private Methods

        //Set the movement type and window title
        private void SetMovementType(string buttonName)
        {
            // Case-insensitive substring tests checked in order, so a name containing both
            // "adjustment" and "transfer" takes the adjustment branch. For example, "btnTransfer"
            // with mode "edit" gives Name "TransferEditor", title "Transfer Editor" and Type 3.
            // Any mode other than "edit" gets the Deletion titles.
            if (buttonName.ToLower().Contains("adjustment"))
            {
                Name = Mode == "edit" ? "AdjustmentEditor" : "AdjustmentDeletion";
                Text = Mode == "edit" ? "Adjustment Editor" : "Adjustment Deletion";
                Type = 2;
            }
            else if (buttonName.ToLower().Contains("transfer"))
            {
                Name = Mode == "edit" ? "TransferEditor" : "TransferDeletion";
                Text = Mode == "edit" ? "Transfer Editor" : "Transfer Deletion";
                Type = 3;
            }
            else if (buttonName.ToLower().Contains("process"))
            {
                Name = Mode == "edit" ? "ProcessEditor" : "ProcessDeletion";
                Text = Mode == "edit" ? "Process Editor" : "Process Deletion";
                Type = 4;
            }
        }

        /// <summary>
        /// Adds the formatting handler plus one double-click handler chosen by Mode, and records
        /// the attachment in DoubleClickEventSet.
        /// </summary>
        private void SetEvents()
        {
            //Set events
            DGV.CellFormatting += new DataGridViewCellFormattingEventHandler(DGV_CellFormatting);
            if (Mode == "edit")
            {
                DGV.CellDoubleClick += new DataGridViewCellEventHandler(DGV_CellDoubleClickEdit);
                DoubleClickEventSet = true;
            }
            else if (Mode == "delete")
            {
                DGV.CellDoubleClick += new DataGridViewCellEventHandler(DGV_CellDoubleClickDelete);
                DoubleClickEventSet = true;
            }
        }

        private void RemoveEvents()
        {
            if (Mode == "edit")
            {
                // A freshly constructed delegate still unsubscribes the one added in SetEvents,
                // because delegate equality compares target and method.
                DGV.CellDoubleClick -= new DataGridViewCellEventHandler(DGV_CellDoubleClickEdit);
                DoubleClickEventSet = false;
            }
            else if (Mode == "delete")
            {
                DGV.CellDoubleClick -= new DataGridViewCellEventHandler(DGV_CellDoubleClickDelete);
                DoubleClickEventSet = false;
            }
        }

        //Set DataGridView
        private void SetupDataGridView()
        {
            DGV.GridColor = Color.Black;
            DGV.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            DGV.RowHeadersVisible = false;
            // Edit mode selects single cells because one field is edited at a time; delete mode
            // selects whole rows.
            DGV.SelectionMode = Mode == "edit" ? DataGridViewSelectionMode.CellSelect : DataGridViewSelectionMode.FullRowSelect;
            // The grid never edits in place; every change goes through the pop-up or a
            // confirmation box and is written to the database.
            DGV.ReadOnly = true;
            DGV.MultiSelect = false;
            DGV.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            DGV.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Single;
            DGV.ColumnHeadersDefaultCellStyle.BackColor = Color.Navy;
            DGV.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            DGV.ColumnHeadersDefaultCellStyle.Font = new Font(DGV.Font, FontStyle.Bold);
            DGV.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
        }

        //Data collection and formating
        private void GetCollection()
        {
            //Dynamic SQL Call by the Enum Type
            List<string> list = Enum.GetNames(typeof(ColumnHeader)).Cast<string>().ToList();
            // Joining the enum names gives "ID,RefNo,RecordCreated,...,Remarks,UserID", in the
            // same order as the enum members.
            string listToSQL = string.Join(",", list);
            //Custom SQL replacement for the getCollection for this editor to work
            listToSQL = listToSQL.Replace("DocumentType", "CASE WHEN DocumentType = 2 THEN 'Adjustment' WHEN DocumentType = 3 THEN 'Transfer' WHEN DocumentType = 4 THEN 'Process' ELSE '' END AS DocumentType");
            listToSQL = listToSQL.Replace("UserID", "(SELECT TOP 1 Name FROM Users WHERE ID = UserID AND RecordDeleted = 0) AS Username");
            // Filters to the current storage item and the Type chosen by SetMovementType; the
            // result replaces Info.
            Info = Engine.ExtecuteSQLReturnDataset("Select " + listToSQL + " From StorageHistory Where StorageID = " + Storage.ID + " AND DocumentType = " + Type);
        }

        /// <summary>
        /// The indexes are query positions: 0 is ID (hidden but still read as the record key), 7 to
        /// 9 are AmountIn, AmountOut and PriceIn shown with two decimals, and 10 is Remarks. The
        /// grey columns are exactly the ones the edit handler refuses to open.
        /// </summary>
        private void FormatColumns()
        {
            //Hide the unnecessary columns
            DGV.Columns[0].Visible = false;
            //Set the output columns to only save 2 decimal places
            DGV.Columns[7].DefaultCellStyle.Format = "N2";
            DGV.Columns[8].DefaultCellStyle.Format = "N2";
            DGV.Columns[9].DefaultCellStyle.Format = "N2";
            //Set the wordwrap of the remarks column to true
            DGV.Columns[10].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            //Set default cell changes
            DGV.Columns[(int)ColumnHeader.RefNo].DefaultCellStyle.BackColor = Color.LightGray;
            DGV.Columns[(int)ColumnHeader.RecordCreated].DefaultCellStyle.BackColor = Color.LightGray;
            DGV.Columns[(int)ColumnHeader.RecordEdited].DefaultCellStyle.BackColor = Color.LightGray;
            DGV.Columns[(int)ColumnHeader.DocumentType].DefaultCellStyle.BackColor = Color.LightGray;
            DGV.Columns[(int)ColumnHeader.UserID].DefaultCellStyle.BackColor = Color.LightGray;
        }

        private void DGV_CellDoubleClickEdit(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index means the header row was clicked.
            if (e.RowIndex < 0) return;
            //Cell Selected
            Cell = DGV.Rows[e.RowIndex].Cells[e.ColumnIndex];
            // Grey columns return without a pop-up, so double-clicking them does nothing.
            if (Cell.ColumnIndex == (int)ColumnHeader.RefNo || Cell.ColumnIndex == (int)ColumnHeader.RecordCreated
                || Cell.ColumnIndex == (int)ColumnHeader.RecordEdited || Cell.ColumnIndex == (int)ColumnHeader.DocumentType
                || Cell.ColumnIndex == (int)ColumnHeader.UserID) return;

            //Window type
            Form popUpWindow = new Form();
            popUpWindow.MinimizeBox = popUpWindow.MaximizeBox = false;
            popUpWindow.StartPosition = FormStartPosition.CenterScreen;
            popUpWindow.Text = "Edit " + DGV.Columns[Cell.ColumnIndex].HeaderText.ToString();
            //Form window labels
            Label currentLabel, newLabel;
            // String inputs are 50 px tall. For them the New label goes at y 105 and the buttons
            // at y 205; other types use y 42 and y 65.
            createLabels(out currentLabel, out newLabel, Cell.Value.GetType().ToString() == "System.String" ? 105 : 42);
            //Form window buttons
            Button saveBtn, cancelBtn;
            createButtons(out saveBtn, out cancelBtn, 135, Cell.Value.GetType().ToString() == "System.String" ? 205 : 65);
            //Form window settings
            popUpWindow.FormClosing += new FormClosingEventHandler(EditFormClosingEvent);
            // The insertion order fixes the Controls indexes: labels 0 and 1, Save 2, Cancel 3,
            // current input 4 and new input 5. The Save handlers read Controls[5] and the
            // Enter-key handler focuses Controls[2].
            popUpWindow.Controls.Add(currentLabel);
            popUpWindow.Controls.Add(newLabel);
            popUpWindow.Controls.Add(saveBtn);
            popUpWindow.Controls.Add(cancelBtn);

            // Dispatches on the runtime type name of the value. Int32 and Decimal share the
            // numeric path, and a type not listed here shows nothing.
            switch (Cell.Value.GetType().ToString())
            {
                case "System.String":
                    popUpWindow.MaximumSize = popUpWindow.MinimumSize = new Size(280, 270);
                    //Window specific inputs
                    RichTextBox currentString, newString;
                    CreateStringInput(out currentString, out newString);
                    //Add controls
                    popUpWindow.Controls.Add(currentString);
                    popUpWindow.Controls.Add(newString);
                    //Show window
                    RemoveEvents();
                    popUpWindow.ShowDialog();
                    break;

                case "System.Int32":
                case "System.Decimal":
                    popUpWindow.MaximumSize = popUpWindow.MinimumSize = new Size(280, 130);
                    //Window specific inputs
                    RichTextBox currentNumeric, newNumeric;
                    CreatNumericInput(out currentNumeric, out newNumeric);
                    //Add controls
                    popUpWindow.Controls.Add(currentNumeric);
                    popUpWindow.Controls.Add(newNumeric);
                    //Show window
                    RemoveEvents();
                    popUpWindow.ShowDialog();
                    break;

                // A boolean cell shows no pop-up. A true flag offers to recover the row, whose
                // RefNo is read from column 1; a false flag is refused.
                case "System.Boolean":
                    if ((bool)DGV[Cell.ColumnIndex, Cell.RowIndex].Value)
                    {
                        if (DialogResult.Yes == MessageBox.Show("Do you want to recover RefNo " + DGV[1, Cell.RowIndex].Value.ToString() + "?", "Confirmation", MessageBoxButtons.YesNo))
                        {
                            RecoverSelectedRecord();
                        }
                    }else
                    {
                        MessageBox.Show("Can't recover an active record!","Recover Failed",MessageBoxButtons.OK);
                    }
                    break;

                case "System.DateTime":
                    popUpWindow.MaximumSize = popUpWindow.MinimumSize = new Size(280, 130);
                    //Window specific inputs
                    DateTimePicker currentDateTimePicker, newDateTimePicker;
                    CreateDateTimePicker(out currentDateTimePicker, out newDateTimePicker);
                    //Add controls
                    popUpWindow.Controls.Add(currentDateTimePicker);
                    popUpWindow.Controls.Add(newDateTimePicker);
                    //Show window
                    RemoveEvents();
                    popUpWindow.ShowDialog();
                    break;
            }
        }

        /// <summary>
        /// Re-reads the record by the ID in column 0, stamps the current user and clears IsDeleted.
        /// The change log is taken before the write and is saved only when the record write returns
        /// true and a log was produced; only then is the grid reloaded.
        /// </summary>
        private void RecoverSelectedRecord()
        {
            StorageHistory sh = new StorageHistory();
            // Column 0 of the grid is ID.
            sh.Read((int)DGV[0, Cell.RowIndex].Value);
            sh.User = EDLibrary.CurrentUser;
            sh.IsDeleted = false;
            var changeLog = BOLibrary.GetObjectChanges(sh);
            if (sh.Write() && changeLog != null)
            {
                changeLog.Write();
                Controller();
            }
            else
            {
                MessageBox.Show("Failed to recover RefNo " + DGV[1, Cell.RowIndex].Value.ToString() + "!", "Recover Failed", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Column 4 is RecordDeleted, and only rows not yet flagged can be deleted. Deleting sets
        /// IsDeleted and writes the record instead of removing it. The query does not filter on
        /// that flag, so the row stays listed and is coloured pink after the reload.
        /// </summary>
        private void DGV_CellDoubleClickDelete(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            if (!(bool)DGV.Rows[e.RowIndex].Cells[4].Value)
            {
                if (DialogResult.Yes == MessageBox.Show("Do you want to Delete RefNo " + DGV[1, e.RowIndex].Value.ToString() + "?", "Delete", MessageBoxButtons.YesNo))
                {
                    StorageHistory sh = new StorageHistory();
                    sh.Read((int)DGV.Rows[e.RowIndex].Cells[0].Value);
                    sh.User = EDLibrary.CurrentUser;
                    sh.IsDeleted = true;

                    var changeLog = BOLibrary.GetObjectChanges(sh);

                    if (sh.Write() && changeLog != null)
                    {
                        changeLog.Write();
                        Controller();
                    }
                    else
                    {
                        MessageBox.Show("Failed to delete RefNo " + DGV[1, e.RowIndex].Value.ToString() + "!", "Deletion Failed", MessageBoxButtons.OK);
                    }
                }
            }
            else
            {
                MessageBox.Show("Selected row is already marked as deleted!", "Deletion Failed", MessageBoxButtons.OK);
            }
        }

        private void CreateDateTimePicker(out DateTimePicker currentData, out DateTimePicker newData)
        {
            currentData = new DateTimePicker();
            currentData.CustomFormat = "MM/dd/yyyy hh:mm:ss tt";
            currentData.Format = DateTimePickerFormat.Custom;
            // The current value is parsed back from its string form and the picker is disabled, so
            // it only displays.
            currentData.Value = DateTime.Parse(DGV[Cell.ColumnIndex, Cell.RowIndex].Value.ToString());
            currentData.Enabled = false;
            currentData.Location = new Point(60, 5);
            currentData.MaximumSize = new Size(185, 20);

            //Creation of the new date picker
            newData = new DateTimePicker();
            newData.CustomFormat = "MM/dd/yyyy hh:mm:ss tt";
            newData.Format = DateTimePickerFormat.Custom;
            // The new picker starts at the current time, not at the old value.
            newData.Value = DateTime.Now;
            newData.Location = new Point(60, 40);
            newData.MaximumSize = new Size(185, 20);
        }

        private void CreatNumericInput(out RichTextBox currentData, out RichTextBox newData)
        {
            //Creation of the rich editbox that displays the user the current text
            currentData = new RichTextBox();
            // PriceIn shows six decimals and the amounts two. For example, 12.3456789 appears as
            // 12.345679 for a price and as 12.35 for an amount.
            currentData.Text = Cell.ColumnIndex == (int)ColumnHeader.PriceIn ? decimal.Round((decimal)DGV[Cell.ColumnIndex, Cell.RowIndex].Value, 6).ToString() : decimal.Round((decimal)DGV[Cell.ColumnIndex, Cell.RowIndex].Value, 2).ToString();
            currentData.ReadOnly = true;
            currentData.Location = new Point(60, 5);
            currentData.MinimumSize = currentData.MaximumSize = new Size(185, 20);

            //Creation of the new text attr
            newData = new RichTextBox();
            newData.MinimumSize = newData.MaximumSize = new Size(185, 20);
            newData.Location = new Point(60, 40);
            // Pressing Enter in the single-line box moves focus to the Save button.
            newData.KeyPress += new KeyPressEventHandler(RichTextBoxOnKeyPressEvent);
            newData.Multiline = false;
            newData.TabIndex = 0;
        }

        /// <summary>
        /// Both boxes are 50 px tall and wrap; the new box sits at y 105 so it clears the current
        /// box.
        /// </summary>
        private void CreateStringInput(out RichTextBox currentData, out RichTextBox newData)
        {
            //Creation of the rich editbox that displays the user the current text
            currentData = new RichTextBox();
            currentData.Text = DGV[Cell.ColumnIndex, Cell.RowIndex].Value.ToString();
            currentData.ReadOnly = true;
            currentData.Location = new Point(60, 5);
            currentData.MinimumSize = new Size(185, 50);
            currentData.WordWrap = true;

            //Creation of the new text attr
            newData = new RichTextBox();
            newData.MinimumSize = new Size(185, 50);
            newData.Location = new Point(60, 105);
            newData.WordWrap = true;
            newData.TabIndex = 0;
        }

        /// <summary>
        /// startY places only the New label; the Current label is always at y 7.
        /// </summary>
        private void createLabels(out Label currentLabel, out Label newLabel, int startY)
        {
            currentLabel = new Label();
            currentLabel.Size = new Size(50, 20);
            currentLabel.Location = new Point(5, 7);
            currentLabel.Text = "Current:";
            newLabel = new Label();
            newLabel.Size = new Size(50, 20);
            newLabel.Location = new Point(5, startY);
            newLabel.Text = "New:";
        }

        /// <summary>
        /// The Save handler is chosen from the same type names as the dispatch in the edit handler.
        /// Cancel sits 60 px to the right of Save at the same height.
        /// </summary>
        private void createButtons(out Button saveBtn, out Button cancelBtn, int startX, int startY)
        {
            saveBtn = new Button();
            saveBtn.Text = "Save";
            saveBtn.Size = new Size(50, 20);
            saveBtn.Location = new Point(startX, startY);
            //Create event depending on the data type of the value
            switch (Cell.Value.GetType().ToString())
            {
                case "System.String":
                    saveBtn.Click += new EventHandler(SaveStringChanges);
                    break;

                case "System.Int32":
                case "System.Decimal":
                    saveBtn.Click += new EventHandler(SaveNumericChanges);
                    break;

                case "System.DateTime":
                    saveBtn.Click += new EventHandler(SaveDateTimeChanges);
                    break;
            }

            cancelBtn = new Button();
            cancelBtn.Text = "Cancel";
            cancelBtn.Size = new Size(50, 20);
            cancelBtn.Location = new Point(startX + 60, startY);
            cancelBtn.Click += new EventHandler(Close);
        }

        /// <summary>
        /// The text of the new box (Controls[5]) is stored in Remarks. Blank input is shown as
        /// "nothing" in the confirmation but is saved exactly as typed.
        /// </summary>
        private void SaveStringChanges(object sender, EventArgs e)
        {
            StorageHistory toBeChanged = new StorageHistory();
            toBeChanged.Read((int)DGV[0, Cell.RowIndex].Value);
            toBeChanged.User = EDLibrary.CurrentUser;

            toBeChanged.Remarks = (((sender as Button).Parent as Form).Controls[5] as RichTextBox).Text;

            string info = (((sender as Button).Parent as Form).Controls[5] as RichTextBox).Text.ToString().Trim() == string.Empty ? "nothing" : (((sender as Button).Parent as Form).Controls[5] as RichTextBox).Text.ToString();

            if (DialogResult.Yes == MessageBox.Show("Do you want save '" + info + "'?", "Confirmation", MessageBoxButtons.YesNo))
            {
                Write(toBeChanged, sender);
            }
        }

        /// <summary>
        /// Only the AmountIn, AmountOut and PriceIn columns assign a value. If Convert.ToDecimal
        /// rejects the text, the ErrorForm is shown and the method returns with the pop-up still
        /// open, so the user can correct the input.
        /// </summary>
        private void SaveNumericChanges(object sender, EventArgs e)
        {
            StorageHistory sh = new StorageHistory();
            sh.Read((int)DGV[0, Cell.RowIndex].Value);
            sh.User = EDLibrary.CurrentUser;
            try
            {
                switch (Cell.ColumnIndex)
                {
                    case (int)ColumnHeader.AmountIn:
                        sh.AmountIn = Convert.ToDecimal((((sender as Button).Parent as Form).Controls[5] as RichTextBox).Text);
                        break;

                    case (int)ColumnHeader.AmountOut:
                        sh.AmountOut = Convert.ToDecimal((((sender as Button).Parent as Form).Controls[5] as RichTextBox).Text);
                        break;

                    case (int)ColumnHeader.PriceIn:
                        sh.PriceIn = Convert.ToDecimal((((sender as Button).Parent as Form).Controls[5] as RichTextBox).Text);
                        break;
                }
            }
            catch (FormatException error)
            {
                new ErrorForm(error).ShowDialog();
                return;
            }

            if (DialogResult.Yes == MessageBox.Show("Do you want save " + (((sender as Button).Parent as Form).Controls[5] as RichTextBox).Text.ToString() + "?", "Confirmation", MessageBoxButtons.YesNo))
            {
                Write(sh, sender);
            }
        }

        /// <summary>
        /// The value of the new picker (Controls[5]) becomes DocumentDate, whichever date column
        /// was clicked.
        /// </summary>
        private void SaveDateTimeChanges(object sender, EventArgs e)
        {
            StorageHistory toBeChanged = new StorageHistory();
            toBeChanged.Read((int)DGV[0, Cell.RowIndex].Value);
            toBeChanged.User = EDLibrary.CurrentUser;

            toBeChanged.DocumentDate = (((sender as Button).Parent as Form).Controls[5] as DateTimePicker).Value;

            if (DialogResult.Yes == MessageBox.Show("Do you want save  " + (((sender as Button).Parent as Form).Controls[5] as DateTimePicker).Value.ToString() + "?", "Confirmation", MessageBoxButtons.YesNo))
            {
                Write(toBeChanged, sender);
            }
        }

        /// <summary>
        /// Shared write step for the Save handlers. On success the change log is saved, the pop-up
        /// is closed through the sender button's parent form and the grid is reloaded. On failure
        /// the pop-up stays open.
        /// </summary>
        private void Write(StorageHistory toBeChanged, object sender)
        {
            //Update the database record
            var changeLog = BOLibrary.GetObjectChanges(toBeChanged);
            if ((toBeChanged.Write()) && (changeLog != null))
            {
                changeLog.Write();
                ((sender as Button).Parent as Form).Close();
                Controller();
            }
            else
            { MessageBox.Show("Failed to edit!", "Edit Failed", MessageBoxButtons.OK); }
        }

        /// <summary>
        /// The handler is reattached first, so the FormClosing handler that fires during Close
        /// finds the flag already set and does not attach a second copy. The pop-up is then closed
        /// and disposed.
        /// </summary>
        private void Close(object sender, EventArgs e)
        {
            if (!DoubleClickEventSet) SetEvents();
            ((sender as Button).Parent as Form).Close();
            ((sender as Button).Parent as Form).Dispose();
        }

        /// <summary>
        /// Covers closing by the title bar or after a successful save, where the Cancel path did
        /// not reattach the handler.
        /// </summary>
        private void EditFormClosingEvent(object sender, FormClosingEventArgs e)
        {
            if (!DoubleClickEventSet) SetEvents();
        }

        /// <summary>
        /// On every formatting event this scans all rows and paints those whose column 4
        /// (RecordDeleted) is true light pink. Rows are never painted back here, and a reload
        /// rebuilds them with default styles.
        /// </summary>
        private void DGV_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            foreach (DataGridViewRow row in DGV.Rows)
            {
                if ((bool)row.Cells[4].Value)
                {
                    row.DefaultCellStyle.BackColor = Color.LightPink;
                }
            }
        }

        private void RichTextBoxOnKeyPressEvent(object sender, KeyPressEventArgs e)
        {
            // '\r' is the Enter key; Controls[2] of the pop-up is the Save button.
            if (e.KeyChar == '\r') (sender as Control).Parent.Controls[2].Focus();
        }

        #endregion Private Methods
    }
}
