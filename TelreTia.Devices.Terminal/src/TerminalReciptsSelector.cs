/*
 * Dockable list of the files in the recipts folder, each item showing the file name and last write
 * time and holding the full path in its Tag. Add and Modify open a TerminalReciptEditor as a modal
 * dialog, with an empty path for a new file, and Delete removes the selected file after
 * confirmation; each of these reloads the whole list from disk afterwards. Enter, Delete, Ctrl+N
 * and double-click route to the same handlers, and Escape closes the hosting form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.UIControls;
using TelreTia.Devices.Common;
using System.IO;

namespace TelreTia.Devices
{
    public class TerminalReciptsSelector : Content, TelreTia.Common.Editors.IUICustomize
    {
        private ToolStripProgressBar tspb;
        protected StatusStrip ss;
        protected ToolStripStatusLabel tslTotal;
        private ToolStripStatusLabel tslQuickSearch;
        private ToolStripContainer toolStripContainer1;
        private ListView lvwTerminalRecipts;
        private ColumnHeader chFileName;
        private ColumnHeader chDate;
        public ToolStrip tsMenu;
        public ToolStripButton tsbAdd;
        protected ToolStripButton tsbModify;
        protected ToolStripButton tsbDelete;
        private System.ComponentModel.IContainer components = null;

        public TerminalReciptsSelector()
        {
            // UpdateLanguage runs after InitializeComponent because it sets text on controls that
            // method creates.
            InitializeComponent();
            UpdateLanguage();
        }

        /// <summary>
        /// Executes when this form is loaded.
        /// </summary>
        private void TerminalRecipts_Load(object sender, EventArgs e)
        {
            LoadRecipts();
            // Replaces the designer column widths once the list is loaded.
            lvwTerminalRecipts.Columns[0].Width = 180;
            lvwTerminalRecipts.Columns[1].Width = 200;
        }

        private void TerminalReciptsSelector_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Activates the form that hosts the main dock manager when this one closes.
            DevicesLibrary.MainDockManager.FindForm().Activate();
        }

        /// <summary>
        /// Executes when the Add toolStripButton is clicked
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            TerminalReciptEditor terminalReciptEditor = new TerminalReciptEditor(string.Empty);
            terminalReciptEditor.ShowDialog();
            LoadRecipts();
        }

        /// <summary>
        /// Executes when the modify toolStripButton is clicked
        /// </summary>
        private void btnModify_Click(object sender, EventArgs e)
        {
            // With MultiSelect off, at most one item is selected, so item 0 of the selection is
            // the only one.
            if (lvwTerminalRecipts.SelectedItems.Count == 0) return;

            // The position is saved because LoadRecipts rebuilds every item; the selection is then
            // restored by index, so it lands on whichever file sits at that position after the
            // reload.
            int SelectedIndex = lvwTerminalRecipts.SelectedItems[0].Index;
            TerminalReciptEditor terminalReciptEditor = new TerminalReciptEditor(lvwTerminalRecipts.SelectedItems[0].Tag as string);
            terminalReciptEditor.ShowDialog();
            LoadRecipts();
            lvwTerminalRecipts.Items[SelectedIndex].Selected = true;
        }

        /// <summary>
        /// Executes when the delete toolStripButton is clicked
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (lvwTerminalRecipts.SelectedItems.Count == 0) return;

                if (MessageBox.Show(TelreTia.Devices.Properties.Resources.AreYouSureYouWantToDeleteThisItem, TelreTia.Devices.Properties.Resources.ConfirmDelete,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No) return;

                // Tag holds the full path set in LoadRecipts.
                FileInfo script = new FileInfo(lvwTerminalRecipts.SelectedItems[0].Tag.ToString());
                // If the file is already gone, nothing is deleted and the list is not refreshed.
                if (script.Exists)
                {
                    script.Delete();
                    LoadRecipts();
                }
            }
            catch (Exception ex)
            {
                // Any failure during confirmation or deletion is shown as the full exception text.
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Loads the recipt files from the recipts folder
        /// </summary>
        private void LoadRecipts()
        {
            lvwTerminalRecipts.Items.Clear();
            DirectoryInfo dir = new DirectoryInfo(DevicesLibrary.GetReciptsPath());
            // The folder is created on first use, so a missing folder gives an empty list rather
            // than an exception.
            if (!dir.Exists) dir.Create();

            // "*.*" matches every file directly in the folder; subfolders are not searched.
            FileInfo[] files = dir.GetFiles("*.*");
            foreach (FileInfo file in files)
            {
                ListViewItem Recipt = new ListViewItem(file.Name);
                Recipt.SubItems.Add(file.LastWriteTime.ToString());
                Recipt.Tag = file.FullName;
                lvwTerminalRecipts.Items.Add(Recipt);
                // With MultiSelect off, each Selected = true clears the previous selection, so the
                // last file ends up selected.
                Recipt.Selected = true;
            }

            // The count is read after the loop, so it equals the number of files found.
            tslTotal.Text = TelreTia.Devices.Properties.Resources.Total + ": " + lvwTerminalRecipts.Items.Count + " " + TelreTia.Devices.Properties.Resources.Items;
        }

        /// <summary>
        /// Executes when the item is double clicked.
        /// </summary>
        private void lvwTerminalRecipts_DoubleClick(object sender, EventArgs e)
        {
            // Null arguments are fine because the handler ignores them.
            btnModify_Click(null, null);
        }

        /// <summary>
        /// Processes Escape, Delete, Enter and Ctrl+N
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                // Returning true marks the key as handled so the list and toolbar do not also
                // process it; other keys go to the base class.
                switch (keyData)
                {
                    case Keys.Escape:
                        this.FindForm().Close();
                        return true;
                    case Keys.Delete:
                        btnDelete_Click(null, null);
                        return true;
                    case Keys.Enter:
                        btnModify_Click(null, null);
                        return true;
                    case Keys.Control | Keys.N:
                        btnAdd_Click(null, null);
                        return true;
                    default:
                        return base.ProcessCmdKey(ref msg, keyData);
                }
            }
            catch
            {
                // An exception thrown by a handler is swallowed, and the key is reported as not
                // handled.
                return false;
            }
        }

        #region IUICustomize Interface Implementation

        public event TelreTia.Common.Editors.MessageEventHandler ShowMessage;

        /// <summary>
        /// Takes all visible text from the resources, replacing the designer's English defaults;
        /// Text and TabText get the same title.
        /// </summary>
        public void UpdateLanguage()
        {
            tsbAdd.Text = TelreTia.Devices.Properties.Resources.Add;
            tsbDelete.Text = TelreTia.Devices.Properties.Resources.Delete;
            tsbModify.Text = TelreTia.Devices.Properties.Resources.Modify;

            lvwTerminalRecipts.Columns[0].Text = TelreTia.Devices.Properties.Resources.FileName;
            lvwTerminalRecipts.Columns[1].Text = TelreTia.Devices.Properties.Resources.LastSavedDate;
            Text = TabText = TelreTia.Devices.Properties.Resources.TerminalRecipts;
        }

        /// <summary>
        /// Empty bodies: calling UpdateMU, UpdatePrices or UpdateSecurity has no effect on this
        /// view.
        /// </summary>
        public void UpdateMU()
        {

        }

        public void UpdatePrices()
        {

        }

        public void UpdateSecurity()
        {

        }

        #endregion

        #region Windows Forms Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose call, not from a
            // finalizer, while base.Dispose runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TerminalReciptsSelector));
            this.tspb = new System.Windows.Forms.ToolStripProgressBar();
            this.ss = new System.Windows.Forms.StatusStrip();
            this.tslTotal = new System.Windows.Forms.ToolStripStatusLabel();
            this.tslQuickSearch = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.lvwTerminalRecipts = new System.Windows.Forms.ListView();
            this.chFileName = new System.Windows.Forms.ColumnHeader();
            this.chDate = new System.Windows.Forms.ColumnHeader();
            this.tsMenu = new System.Windows.Forms.ToolStrip();
            this.tsbAdd = new System.Windows.Forms.ToolStripButton();
            this.tsbModify = new System.Windows.Forms.ToolStripButton();
            this.tsbDelete = new System.Windows.Forms.ToolStripButton();
            this.ss.SuspendLayout();
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.tsMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // tspb
            // 
            this.tspb.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tspb.AutoSize = false;
            this.tspb.MarqueeAnimationSpeed = 1500;
            this.tspb.Name = "tspb";
            this.tspb.Size = new System.Drawing.Size(46, 16);
            this.tspb.Visible = false;
            // 
            // ss
            // 
            this.ss.Dock = System.Windows.Forms.DockStyle.None;
            this.ss.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslTotal,
            this.tslQuickSearch,
            this.tspb});
            this.ss.Location = new System.Drawing.Point(0, 0);
            this.ss.Name = "ss";
            this.ss.Size = new System.Drawing.Size(345, 22);
            this.ss.SizingGrip = false;
            this.ss.TabIndex = 5;
            // 
            // tslTotal
            // 
            this.tslTotal.Name = "tslTotal";
            this.tslTotal.Size = new System.Drawing.Size(86, 17);
            this.tslTotal.Text = "Total: 0 item(s)";
            // 
            // tslQuickSearch
            // 
            this.tslQuickSearch.Name = "tslQuickSearch";
            this.tslQuickSearch.Size = new System.Drawing.Size(244, 17);
            this.tslQuickSearch.Spring = true;
            this.tslQuickSearch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.BottomToolStripPanel
            // 
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.ss);
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.lvwTerminalRecipts);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(345, 348);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.LeftToolStripPanelVisible = false;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.RightToolStripPanelVisible = false;
            this.toolStripContainer1.Size = new System.Drawing.Size(345, 408);
            this.toolStripContainer1.TabIndex = 13;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.tsMenu);
            // 
            // lvwTerminalRecipts
            // 
            this.lvwTerminalRecipts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chFileName,
            this.chDate});
            this.lvwTerminalRecipts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwTerminalRecipts.FullRowSelect = true;
            this.lvwTerminalRecipts.GridLines = true;
            this.lvwTerminalRecipts.HideSelection = false;
            this.lvwTerminalRecipts.Location = new System.Drawing.Point(0, 0);
            this.lvwTerminalRecipts.MultiSelect = false;
            this.lvwTerminalRecipts.Name = "lvwTerminalRecipts";
            this.lvwTerminalRecipts.Size = new System.Drawing.Size(345, 348);
            this.lvwTerminalRecipts.TabIndex = 8;
            this.lvwTerminalRecipts.UseCompatibleStateImageBehavior = false;
            this.lvwTerminalRecipts.View = System.Windows.Forms.View.Details;
            this.lvwTerminalRecipts.DoubleClick += new System.EventHandler(this.lvwTerminalRecipts_DoubleClick);
            // 
            // chFileName
            // 
            this.chFileName.Text = "File name";
            this.chFileName.Width = 121;
            // 
            // chDate
            // 
            this.chDate.Text = "Modified date";
            this.chDate.Width = 144;
            // 
            // tsMenu
            // 
            this.tsMenu.Dock = System.Windows.Forms.DockStyle.None;
            this.tsMenu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAdd,
            this.tsbModify,
            this.tsbDelete});
            this.tsMenu.Location = new System.Drawing.Point(3, 0);
            this.tsMenu.Name = "tsMenu";
            this.tsMenu.Size = new System.Drawing.Size(129, 38);
            this.tsMenu.TabIndex = 9;
            // 
            // tsbAdd
            // 
            this.tsbAdd.Image = ((System.Drawing.Image)(resources.GetObject("tsbAdd.Image")));
            this.tsbAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAdd.Name = "tsbAdd";
            this.tsbAdd.Size = new System.Drawing.Size(33, 35);
            this.tsbAdd.Text = "Add";
            this.tsbAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // tsbModify
            // 
            this.tsbModify.Image = ((System.Drawing.Image)(resources.GetObject("tsbModify.Image")));
            this.tsbModify.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbModify.Name = "tsbModify";
            this.tsbModify.Size = new System.Drawing.Size(49, 35);
            this.tsbModify.Text = "Modify";
            this.tsbModify.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbModify.Click += new System.EventHandler(this.btnModify_Click);
            // 
            // tsbDelete
            // 
            this.tsbDelete.Image = ((System.Drawing.Image)(resources.GetObject("tsbDelete.Image")));
            this.tsbDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDelete.Name = "tsbDelete";
            this.tsbDelete.Size = new System.Drawing.Size(44, 35);
            this.tsbDelete.Text = "Delete";
            this.tsbDelete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.tsbDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // TerminalReciptsSelector
            // 
            this.AllowedStates = TelreTia.Common.UIControls.ContentStates.InMemory;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(345, 408);
            this.Controls.Add(this.toolStripContainer1);
            this.Name = "TerminalReciptsSelector";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.TabText = "TerminalReciptsSelectors";
            this.Text = "TerminalReciptsSelectors";
            this.Load += new System.EventHandler(this.TerminalRecipts_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TerminalReciptsSelector_FormClosing);
            this.ss.ResumeLayout(false);
            this.ss.PerformLayout();
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.tsMenu.ResumeLayout(false);
            this.tsMenu.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
