/*
 * Shows post regions in a checked list, where a checked row means the region is not deleted, and
 * tracks which rows the user changes. On load, the current user's name decides whether the list is
 * view-only. In view-only mode the rows are greyed out, the select-all box is disabled, and a
 * handler cancels every check change with a message. Otherwise a handler records each change in
 * recordsToUpdate. The select-all box checks or unchecks every row, and those changes pass through
 * the same handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;

namespace TelreTia.Common.Editors.Controls.Editors
{
    public partial class DefaultZipCodeEditorControl : UserControl
    {
        private bool viewOnly;
        private readonly string[] zipCodeHeaders = new string[] { "Code", "Name" };
        /// <summary>
        /// Maps a region ID to its new checked state. An ID is removed when its row is toggled
        /// again, so only rows that differ from their loaded state remain.
        /// </summary>
        public Dictionary<int, bool> recordsToUpdate = new Dictionary<int, bool>();

        public DefaultZipCodeEditorControl()
        {
            InitializeComponent();
        }

        private void DefaultZipCodeEditorControl_Load(object sender, EventArgs e)
        {
            viewOnly = (EDLibrary.CurrentUser.Name == "Admin") ? false : true; 
            // The handlers are attached only after the list is filled, so the checked states set
            // while loading are not recorded as changes.
            PopulateListView();
            if (viewOnly)
            {
                chkSelectAll.Enabled = false;
                lvZipCodes.ItemCheck += lvZipCodes_ItemCheck;
            }
            else
            {
                lvZipCodes.ItemChecked += lvZipCodes_ItemChecked;
            }
        }

        private void PopulateListView()
        {
            GenericCollection postRegions = new GenericCollection("PostRegions");
            postRegions.ReadCollection();
            foreach (string header in zipCodeHeaders)
            {
                // Only two columns are added, so the third subitem, which holds the ID, stays
                // hidden. "Code" gets width 50 and "Name" gets 250.
                lvZipCodes.Columns.Add(header, (header == "Code") ? 50 : 250, HorizontalAlignment.Left);
            }
            foreach (PostRegion postCode in postRegions)
            {
                ListViewItem item = new ListViewItem(new string[] { postCode.Name, postCode.Remarks, postCode.ID.ToString() });
                if (viewOnly) item.BackColor = System.Drawing.Color.LightGray;
                if (postCode.IsDeleted)
                    item.Checked = false;
                else
                    item.Checked = true;
                lvZipCodes.Items.Add(item);
            }
        }

        private void lvZipCodes_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Example: unchecking row 7 adds 7→false, and checking it again removes 7, leaving
            // nothing to save.
            if (!recordsToUpdate.ContainsKey(int.Parse(e.Item.SubItems[2].Text)))
                recordsToUpdate.Add(int.Parse(e.Item.SubItems[2].Text), e.Item.Checked);
            else
                recordsToUpdate.Remove(int.Parse(e.Item.SubItems[2].Text));
        }

        private void SelectAll_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox s = sender as CheckBox;
            if (s.Checked)
            {
                s.Text = "Deselect All";
                foreach (ListViewItem item in lvZipCodes.Items)
                    item.Checked = true;
            }
            else
            {
                s.Text = "Select All";
                foreach (ListViewItem item in lvZipCodes.Items)
                    item.Checked = false;
            }
        }

        private void lvZipCodes_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Setting the new value back to the current value cancels the check change before it
            // is applied.
            e.NewValue = e.CurrentValue;
            MessageBox.Show("Only Telretia support staff can edit default zip codes. Please contact us at 555-555-0100 to assist you with these changes!", "Attention!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
    }
}
