using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// Searching and the list grid: the criteria are the parent's (EDLibrary), the deleted
    /// rows unless they are shown, the filter panel's and the quick filter; typing in the grid
    /// jumps to the first row of the current column that starts with the typed text.
    /// </summary>
    public partial class SelectorControl
    {
        private string m_ParentCriteria = string.Empty;
        private bool m_SortDescending = false;

        #region Search
        /// <summary>The parent's criteria (its company, client...) for the listed type.</summary>
        private void AddCriteriaParent()
        {
            m_Collection.Criteria = string.Empty;
            EDLibrary.AddCriteriaParentToCollection(m_Collection, m_ParentObject, m_objectType);
            m_ParentCriteria = m_Collection.Criteria;
        }

        private string SearchCriteria()
        {
            string criteria = m_ParentCriteria;
            // The order lists' filters have no show-deleted box: a voided ticket and its credit
            // ticket (both written deleted) stay listed, greyed.
            if (!ShowDeleted && m_objectType != Editors.OrdersView && m_objectType != Editors.OrdersLabDryView && m_objectType != Editors.OrdersLabWetView)
                criteria = AndCriteria(criteria, "RecordDeleted = 0");
            if (m_filterControl != null)
                criteria = AndCriteria(criteria, m_filterControl.Filter);
            return AndCriteria(criteria, m_QuickFilter);
        }

        private static string AndCriteria(string criteria, string condition)
        {
            if (string.IsNullOrEmpty(condition) || condition.Trim().Length == 0)
                return criteria;
            if (string.IsNullOrEmpty(criteria) || criteria.Trim().Length == 0)
                return "(" + condition.Trim() + ")";
            return criteria + " AND (" + condition.Trim() + ")";
        }

        /// <summary>
        /// The order filters mark which tickets they list besides the finished ones (which their
        /// date clause limits): xxx1 those not finished, xxx2 those on hold, xxx3 those pre-ordered;
        /// TOP100 asks for the newest hundred. A mark left out leaves those tickets out.
        /// </summary>
        private string OrdersFilterMarks(string criteria)
        {
            if (criteria == null || (!criteria.Contains("xxx") && !criteria.Contains(" TOP100")))
                return criteria;
            m_Collection.TopCount = criteria.Contains(" TOP100") ? 100 : 0;
            string leftOut = string.Empty;
            if (!criteria.Contains("xxx1"))
                leftOut += " AND Status IN (" + (int)OrderStatuses.Closed + ", " + (int)OrderStatuses.OnHold + ", " + (int)OrderStatuses.PreOrdered + ")";
            if (!criteria.Contains("xxx2"))
                leftOut += " AND Status <> " + (int)OrderStatuses.OnHold;
            if (!criteria.Contains("xxx3"))
                leftOut += " AND Status <> " + (int)OrderStatuses.PreOrdered;
            return criteria.Replace(" TOP100", string.Empty).Replace("xxx1", "1 = 1").Replace("xxx2", "1 = 1").Replace("xxx3", "1 = 1") + leftOut;
        }

        /// <summary>Reads the listed type with the current criteria into the grid.</summary>
        private void FindObjects()
        {
            if (m_Collection == null)
                return;
            Cursor = Cursors.WaitCursor;
            try
            {
                m_Collection.Criteria = OrdersFilterMarks(SearchCriteria());
                if (string.IsNullOrEmpty(m_Collection.OrderBy))
                    m_Collection.OrderBy = m_objectType == Editors.OrdersView ? "ID DESC" : "ID ASC";
                m_Collection.ReadCollection(false);
                dgList.DataSource = m_Collection.TableValue;
                FindObjectsDisplayTotals();
                UpdateDeleteCaption(null, null);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>The inventory list is read like any other list.</summary>
        private void LoadFromDatabase()
        {
            FindObjects();
        }

        private void FindObjectsDisplayTotals()
        {
            tslTotal.Text = TelreTia.Common.Editors.Properties.Resources.Total + ": " + (m_Collection == null ? 0 : m_Collection.Count) + " item(s)";
        }
        #endregion

        #region Captions
        /// <summary>Tool bar look, the select button (only in a picker) and the filter menu check.</summary>
        private void SetProperties()
        {
            if (tsMenu == null)
                return;
            tsMenu.RenderMode = m_RenderMode;
            foreach (ToolStripItem item in tsMenu.Items)
                if (item is ToolStripButton || item is ToolStripDropDownButton)
                    item.DisplayStyle = m_DisplayStyle;
            tsbSelect.Visible = m_IsSelector;
            tsmFilterVisible.Checked = m_FilterVisible;
        }

        /// <summary>The delete button offers Recover for a deleted row and Delete otherwise.</summary>
        private void UpdateCaption(int rowIndex)
        {
            bool deleted = false;
            if (rowIndex >= 0 && rowIndex < dgList.Rows.Count && m_Collection != null)
            {
                object id = dgList.Rows[rowIndex].Cells["ID"].Value;
                PersistentObject obj = id == null ? null : ((PersistentCollection)m_Collection)["k" + id.ToString()] as PersistentObject;
                deleted = obj != null && obj.IsDeleted;
            }
            tsbDelete.Text = deleted ? TelreTia.Common.Editors.Properties.Resources.Recover : TelreTia.Common.Editors.Properties.Resources.Delete;
        }

        private void UpdateCaption()
        {
            UpdateCaption(dgList.CurrentRow == null ? -1 : dgList.CurrentRow.Index);
        }

        private void UpdateDeleteCaption(object sender, EventArgs e)
        {
            if (_pickerOrderLineSelectorControl != null && _pickerOrderLineSelectorControl.SelectedObjects.Count > 0)
            {
                tsbDelete.Text = _pickerOrderLineSelectorControl.SelectedObjects[0].IsDeleted ? TelreTia.Common.Editors.Properties.Resources.Recover : TelreTia.Common.Editors.Properties.Resources.Delete;
                return;
            }
            bool deleted = false;
            if (dgList.CurrentRow != null && dgList.CurrentRow.DataBoundItem is DataRowView)
            {
                DataRowView row = (DataRowView)dgList.CurrentRow.DataBoundItem;
                deleted = row.Row.Table.Columns.Contains("RecordDeleted") && row["RecordDeleted"] != DBNull.Value && Convert.ToBoolean(row["RecordDeleted"]);
            }
            tsbDelete.Text = deleted ? TelreTia.Common.Editors.Properties.Resources.Recover : TelreTia.Common.Editors.Properties.Resources.Delete;
        }
        #endregion

        #region Grid
        private void dgList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            UpdateDeleteCaption(sender, e);
        }

        private void dgList_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            UpdateDeleteCaption(sender, e);
            if (SelectedObjectChanged != null)
                SelectedObjectChanged(this, EventArgs.Empty);
        }

        /// <summary>Deleted rows are greyed; the group column shows the type's group icon.</summary>
        private void dgList_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            if (dgList.Columns[e.ColumnIndex] == ItemColor)
                e.Value = m_SourceBitmap;
            DataRowView row = dgList.Rows[e.RowIndex].DataBoundItem as DataRowView;
            if (row != null && row.Row.Table.Columns.Contains("RecordDeleted") && row["RecordDeleted"] != DBNull.Value && Convert.ToBoolean(row["RecordDeleted"]))
                e.CellStyle.ForeColor = Color.Gray;
        }

        /// <summary>A click on a header sorts the list by that column, again for the other direction.</summary>
        private void dgList_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataGridViewColumn column = dgList.Columns[e.ColumnIndex];
            if (column.SortMode != DataGridViewColumnSortMode.Programmatic || string.IsNullOrEmpty(column.DataPropertyName) || m_Collection == null)
                return;
            string orderBy = column.DataPropertyName;
            m_SortDescending = m_Collection.OrderBy == orderBy + " ASC";
            m_Collection.OrderBy = orderBy + (m_SortDescending ? " DESC" : " ASC");
            FindObjects();
            column.HeaderCell.SortGlyphDirection = m_SortDescending ? SortOrder.Descending : SortOrder.Ascending;
        }

        /// <summary>In a picker a double click selects; in a list it opens the object.</summary>
        private void dgList_DoubleClick(object sender, EventArgs e)
        {
            if (dgList.CurrentRow == null)
                return;
            if (m_IsSelector)
                tsbSelect_Click(sender, e);
            else
                tsbModify_Click(sender, e);
        }

        /// <summary>Enter acts as a double click on the current row.</summary>
        private void dgList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && dgList.CurrentRow != null)
            {
                e.Handled = true;
                dgList_DoubleClick(sender, e);
            }
        }

        private void dgList_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.PageUp || e.KeyCode == Keys.PageDown || e.KeyCode == Keys.Home || e.KeyCode == Keys.End)
                UpdateDeleteCaption(sender, e);
        }

        /// <summary>
        /// Typed characters collect into the quick search; the first row whose current column
        /// starts with them is selected. The text is forgotten when the timer runs out.
        /// </summary>
        private void dgList_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar) || dgList.CurrentCell == null)
                return;
            m_QuickSearch += e.KeyChar;
            e.Handled = true;

            m_QuickSearchTimer.Stop();
            m_QuickSearchTimerEx.Stop();
            tspb.Value = 0;
            tspb.Visible = true;
            m_QuickSearchTimer.Start();
            m_QuickSearchTimerEx.Start();

            int column = dgList.CurrentCell.ColumnIndex;
            foreach (DataGridViewRow row in dgList.Rows)
            {
                object value = row.Cells[column].FormattedValue;
                if (value != null && value.ToString().StartsWith(m_QuickSearch, StringComparison.CurrentCultureIgnoreCase))
                {
                    dgList.CurrentCell = row.Cells[column];
                    break;
                }
            }
        }

        private void m_QuickSearchTimer_Tick(object sender, EventArgs e)
        {
            m_QuickSearchTimer.Stop();
            m_QuickSearchTimerEx.Stop();
            m_QuickSearch = string.Empty;
            tspb.Visible = false;
        }

        private void m_QuickSearchTimerEx_Tick(object sender, EventArgs e)
        {
            tspb.Value = Math.Min(tspb.Maximum, tspb.Value + m_QuickSearchTimerEx.Interval);
        }

        private void SelectorControl_Layout(object sender, LayoutEventArgs e)
        {
            if (m_FilterVisible && m_filterControl != null && tlpContent.RowStyles[0].Height < m_filterControl.OriginalSize.Height + 20)
                tlpContent.RowStyles[0].Height = m_filterControl.OriginalSize.Height + 20;
        }
        #endregion

        #region Tool bar
        /// <summary>The list's column layout is kept for the department.</summary>
        private void saveLayoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_SelectorColumns == null)
                m_SelectorColumns = new SelectorColumns(m_objectType, dgList);
            m_SelectorColumns.Save();
        }

        /// <summary>Report schedules: for the selected client, or the general ones.</summary>
        private void tsbSchedule_Click(object sender, EventArgs e)
        {
            Client client = m_objectType == Editors.Clients ? SelectedObject as Client : null;
            if (client != null)
                EDLibrary.SetupAutoRunReport(client);
            else
                EDLibrary.SetupAutoRunReport();
        }

        /// <summary>
        /// Orders go out through the static export format when one is set, else through the
        /// current remote-order integration; other lists, and orders with neither, go to Excel.
        /// </summary>
        private void tsbExport_Click(object sender, EventArgs e)
        {
            if (m_objectType == Editors.OrdersView && !string.IsNullOrEmpty(EDLibrary.StaticExportFormat))
                RunStaticExporter();
            else if (m_objectType == Editors.OrdersView && EDLibrary.CurrentRemoteOrder != null)
                RunDynamicExporter();
            else
                RunExcelExporter();
        }
        #endregion
    }
}
