/*
 * Builds the control's layout: a toolbar on top, a status strip below, and a filter panel above a
 * read-only grid, with each event wired to its handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;
using TelreTia.Common.DBEngine;
using TelreTia.Common.Localization;

namespace TelreTia.Common.Editors
{
    public partial class SelectorControl : UserControl, IUICustomize
    {
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SelectorControl));
            this.tsc = new ToolStripContainer();
            this.ss = new StatusStrip();
            this.tslTotal = new ToolStripStatusLabel();
            this.tslQuickSearch = new ToolStripStatusLabel();
            this.tspb = new ToolStripProgressBar();
            this.tlpContent = new TableLayoutPanel();
            this.pnlFilter = new Panel();
            this.grbFilter = new GroupBox();
            this.dgList = new DataGridViewDoubleBuffered();
            this.ID = new DataGridViewTextBoxColumn();
            this.RecordDeleted = new DataGridViewCheckBoxColumn();
            this.GraphicInfo = new DataGridViewImageColumn();
            this.ItemColor = new DataGridViewImageColumn();
            this.tsMenu = new ToolStrip();
            this.tsbAdd = new ToolStripButton();
            this.tsbAddScan = new ToolStripButton();
            this.tsbModify = new ToolStripButton();
            this.tsbDelete = new ToolStripButton();
            this.tsbFinsih = new ToolStripButton();
            this.toolStripSeparator3 = new ToolStripSeparator();
            this.tsdFilter = new ToolStripDropDownButton();
            this.tsmFilterVisible = new ToolStripMenuItem();
            this.tsmFilterClear = new ToolStripMenuItem();
            this.tsbFind = new ToolStripButton();
            this.tssScheduler = new ToolStripSeparator();
            this.tsbSchedule = new ToolStripButton();
            this.tsbBatchDataAmending = new ToolStripButton();
            this.tssSeparator = new ToolStripSeparator();
            this.tsbSelect = new ToolStripButton();
            this.tsbExport = new ToolStripButton();
            this.tsbCopy = new ToolStripButton();
            this.tsbPrint = new ToolStripButton();
            this.tsbMerge = new ToolStripButton();
            this.tsbAdjust = new ToolStripButton();
            this.contextMenuStrip = new ContextMenuStrip(this.components);
            this.columnsToolStripMenuItem = new ToolStripMenuItem();
            this.saveLayoutToolStripMenuItem = new ToolStripMenuItem();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.tsc.BottomToolStripPanel.SuspendLayout();
            this.tsc.ContentPanel.SuspendLayout();
            this.tsc.TopToolStripPanel.SuspendLayout();
            this.tsc.SuspendLayout();
            this.ss.SuspendLayout();
            this.tlpContent.SuspendLayout();
            this.pnlFilter.SuspendLayout();
            ((ISupportInitialize)(this.dgList)).BeginInit();
            this.tsMenu.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsc
            // 
            // 
            // tsc.BottomToolStripPanel
            // 
            this.tsc.BottomToolStripPanel.Controls.Add(this.ss);
            // 
            // tsc.ContentPanel
            // 
            this.tsc.ContentPanel.Controls.Add(this.tlpContent);
            this.tsc.ContentPanel.Size = new Size(337, 317);
            this.tsc.Dock = DockStyle.Fill;
            this.tsc.Location = new Point(0, 0);
            this.tsc.Name = "tsc";
            this.tsc.Size = new Size(337, 377);
            this.tsc.TabIndex = 4;
            this.tsc.Text = "toolStripContainer1";
            // 
            // tsc.TopToolStripPanel
            // 
            this.tsc.TopToolStripPanel.Controls.Add(this.tsMenu);
            // 
            // ss
            // 
            this.ss.Dock = DockStyle.None;
            this.ss.Items.AddRange(new ToolStripItem[] {
            this.tslTotal,
            this.tslQuickSearch,
            this.tspb});
            this.ss.Location = new Point(0, 0);
            this.ss.Name = "ss";
            this.ss.Size = new Size(337, 22);
            this.ss.SizingGrip = false;
            this.ss.TabIndex = 4;
            // 
            // tslTotal
            // 
            this.tslTotal.Name = "tslTotal";
            this.tslTotal.Size = new Size(84, 17);
            this.tslTotal.Text = "Total: 0 item(s)";
            // 
            // tslQuickSearch
            // 
            this.tslQuickSearch.Name = "tslQuickSearch";
            this.tslQuickSearch.Size = new Size(238, 17);
            this.tslQuickSearch.Spring = true;
            this.tslQuickSearch.TextAlign = ContentAlignment.MiddleRight;
            // 
            // tspb
            // 
            this.tspb.Alignment = ToolStripItemAlignment.Right;
            this.tspb.AutoSize = false;
            this.tspb.MarqueeAnimationSpeed = 1500;
            this.tspb.Name = "tspb";
            this.tspb.Size = new Size(46, 16);
            this.tspb.Visible = false;
            // 
            // tlpContent
            // 
            this.tlpContent.ColumnCount = 1;
            this.tlpContent.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpContent.Controls.Add(this.pnlFilter, 0, 0);
            this.tlpContent.Controls.Add(this.dgList, 0, 1);
            this.tlpContent.Dock = DockStyle.Fill;
            this.tlpContent.Location = new Point(0, 0);
            this.tlpContent.Name = "tlpContent";
            this.tlpContent.RowCount = 2;
            this.tlpContent.RowStyles.Add(new RowStyle(SizeType.Absolute, 100F));
            this.tlpContent.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpContent.Size = new Size(337, 317);
            this.tlpContent.TabIndex = 7;
            // 
            // pnlFilter
            // 
            this.pnlFilter.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlFilter.Controls.Add(this.grbFilter);
            this.pnlFilter.Location = new Point(3, 3);
            this.pnlFilter.Name = "pnlFilter";
            this.pnlFilter.Size = new Size(331, 94);
            this.pnlFilter.TabIndex = 7;
            // 
            // grbFilter
            // 
            this.grbFilter.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.grbFilter.Location = new Point(3, -2);
            this.grbFilter.Name = "grbFilter";
            this.grbFilter.Size = new Size(325, 89);
            this.grbFilter.TabIndex = 0;
            this.grbFilter.TabStop = false;
            // 
            // dgList
            // 
            this.dgList.AllowUserToAddRows = false;
            this.dgList.AllowUserToDeleteRows = false;
            this.dgList.AllowUserToOrderColumns = true;
            dataGridViewCellStyle1.BackColor = Color.GhostWhite;
            this.dgList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgList.CellBorderStyle = DataGridViewCellBorderStyle.SunkenVertical;
            this.dgList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgList.Columns.AddRange(new DataGridViewColumn[] {
            this.ID,
            this.RecordDeleted,
            this.GraphicInfo,
            this.ItemColor});
            this.dgList.Dock = DockStyle.Fill;
            this.dgList.Location = new Point(0, 100);
            this.dgList.Margin = new Padding(0);
            this.dgList.MultiSelect = false;
            this.dgList.Name = "dgList";
            this.dgList.ReadOnly = true;
            this.dgList.RowHeadersVisible = false;
            this.dgList.RowTemplate.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.dgList.RowTemplate.DefaultCellStyle.Format = "N0";
            this.dgList.RowTemplate.DefaultCellStyle.NullValue = null;
            this.dgList.RowTemplate.DefaultCellStyle.SelectionBackColor = SystemColors.GradientActiveCaption;
            this.dgList.RowTemplate.DefaultCellStyle.SelectionForeColor = Color.Black;
            this.dgList.RowTemplate.Height = 16;
            this.dgList.RowTemplate.Resizable = DataGridViewTriState.False;
            this.dgList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgList.Size = new Size(337, 217);
            this.dgList.TabIndex = 6;
            this.dgList.CellClick += new DataGridViewCellEventHandler(this.dgList_CellClick);
            this.dgList.CellEnter += new DataGridViewCellEventHandler(this.dgList_CellEnter);
            this.dgList.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dgList_CellFormatting);
            this.dgList.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.dgList_ColumnHeaderMouseClick);
            this.dgList.DoubleClick += new EventHandler(this.dgList_DoubleClick);
            this.dgList.KeyDown += new KeyEventHandler(this.dgList_KeyDown);
            this.dgList.KeyPress += new KeyPressEventHandler(this.dgList_KeyPress);
            this.dgList.KeyUp += new KeyEventHandler(this.dgList_KeyUp);
            this.dgList.MouseEnter += new EventHandler(this.ControlMouseEnter);
            this.dgList.MouseMove += new MouseEventHandler(this.ControlMouseMove);
            // 
            // ID
            // 
            this.ID.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.ID.DataPropertyName = "ID";
            this.ID.Frozen = true;
            this.ID.HeaderText = "ID";
            this.ID.Name = "ID";
            this.ID.ReadOnly = true;
            this.ID.Visible = false;
            this.ID.Width = 5;
            // 
            // RecordDeleted
            // 
            this.RecordDeleted.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.RecordDeleted.DataPropertyName = "RecordDeleted";
            this.RecordDeleted.Frozen = true;
            this.RecordDeleted.HeaderText = "RecordDeleted";
            this.RecordDeleted.Name = "RecordDeleted";
            this.RecordDeleted.ReadOnly = true;
            this.RecordDeleted.Visible = false;
            this.RecordDeleted.Width = 5;
            // 
            // GraphicInfo
            // 
            this.GraphicInfo.Frozen = true;
            this.GraphicInfo.HeaderText = "S";
            this.GraphicInfo.Name = "GraphicInfo";
            this.GraphicInfo.ReadOnly = true;
            this.GraphicInfo.Visible = false;
            this.GraphicInfo.Width = 18;
            // 
            // ItemColor
            // 
            this.ItemColor.Frozen = true;
            this.ItemColor.HeaderText = "C";
            this.ItemColor.Name = "ItemColor";
            this.ItemColor.ReadOnly = true;
            this.ItemColor.Visible = false;
            this.ItemColor.Width = 18;
            // 
            // tsMenu
            // 
            this.tsMenu.Dock = DockStyle.None;
            this.tsMenu.GripStyle = ToolStripGripStyle.Hidden;
            this.tsMenu.Items.AddRange(new ToolStripItem[] {
            this.tsbAdd,
            this.tsbAddScan,
            this.tsbModify,
            this.tsbDelete,
            this.tsbFinsih,
            this.toolStripSeparator3,
            this.tsdFilter,
            this.tsbFind,
            this.tssScheduler,
            this.tsbSchedule,
            this.tsbBatchDataAmending,
            this.tssSeparator,
            this.tsbSelect,
            this.tsbExport,
            this.tsbCopy,
            this.tsbPrint,
            this.tsbMerge,
            this.tsbAdjust});
            this.tsMenu.Location = new Point(3, 0);
            this.tsMenu.Name = "tsMenu";
            this.tsMenu.Size = new Size(314, 38);
            this.tsMenu.TabIndex = 3;
            this.tsMenu.MouseEnter += new EventHandler(this.ControlMouseEnter);
            // 
            // tsbAdd
            // 
            this.tsbAdd.Image = ((Image)(resources.GetObject("tsbAdd.Image")));
            this.tsbAdd.ImageTransparentColor = Color.Magenta;
            this.tsbAdd.Name = "tsbAdd";
            this.tsbAdd.Size = new Size(33, 35);
            this.tsbAdd.Text = "Add";
            this.tsbAdd.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tsbAdd.Click += new EventHandler(this.tsbAdd_Click);
            // 
            // tsbAddScan
            // 
            this.tsbAddScan.Image = TelreTia.Common.Editors.Properties.Resources.Scanner;
            this.tsbAddScan.ImageTransparentColor = Color.Magenta;
            this.tsbAddScan.Name = "tsbAddScan";
            this.tsbAddScan.Size = new Size(61, 35);
            this.tsbAddScan.Text = "Add Scan";
            this.tsbAddScan.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tsbAddScan.Visible = false;
            this.tsbAddScan.Click += new EventHandler(this.tsbAddScan_Click);
            // 
            // tsbModify
            // 
            this.tsbModify.Image = ((Image)(resources.GetObject("tsbModify.Image")));
            this.tsbModify.ImageTransparentColor = Color.Magenta;
            this.tsbModify.Name = "tsbModify";
            this.tsbModify.Size = new Size(49, 35);
            this.tsbModify.Text = "Modify";
            this.tsbModify.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tsbModify.Click += new EventHandler(this.tsbModify_Click);
            // 
            // tsbDelete
            // 
            this.tsbDelete.Image = ((Image)(resources.GetObject("tsbDelete.Image")));
            this.tsbDelete.ImageTransparentColor = Color.Magenta;
            this.tsbDelete.Name = "tsbDelete";
            this.tsbDelete.Size = new Size(44, 35);
            this.tsbDelete.Text = "Delete";
            this.tsbDelete.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tsbDelete.Click += new EventHandler(this.tsbDelete_Click);
            // 
            // tsbFinsih
            // 
            this.tsbFinsih.Enabled = false;
            this.tsbFinsih.Image = TelreTia.Common.Editors.Properties.Resources._030;
            this.tsbFinsih.ImageTransparentColor = Color.Magenta;
            this.tsbFinsih.Name = "tsbFinsih";
            this.tsbFinsih.Size = new Size(42, 35);
            this.tsbFinsih.Text = "Finish";
            this.tsbFinsih.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tsbFinsih.Visible = false;
            this.tsbFinsih.Click += new EventHandler(this.tsbFinsih_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new Size(6, 38);
            // 
            // tsdFilter
            // 
            this.tsdFilter.DropDownItems.AddRange(new ToolStripItem[] {
            this.tsmFilterVisible,
            this.tsmFilterClear});
            this.tsdFilter.Image = ((Image)(resources.GetObject("tsdFilter.Image")));
            this.tsdFilter.ImageTransparentColor = Color.Magenta;
            this.tsdFilter.Name = "tsdFilter";
            this.tsdFilter.Size = new Size(46, 35);
            this.tsdFilter.Text = "Filter";
            this.tsdFilter.TextImageRelation = TextImageRelation.ImageAboveText;
            // 
            // tsmFilterVisible
            // 
            this.tsmFilterVisible.Checked = true;
            this.tsmFilterVisible.CheckState = CheckState.Checked;
            this.tsmFilterVisible.Name = "tsmFilterVisible";
            this.tsmFilterVisible.ShortcutKeys = Keys.Control | Keys.Shift | Keys.F;
            this.tsmFilterVisible.Size = new Size(202, 22);
            this.tsmFilterVisible.Text = "Visible";
            this.tsmFilterVisible.Click += new EventHandler(this.tsmFilterVisible_Click);
            // 
            // tsmFilterClear
            // 
            this.tsmFilterClear.Image = ((Image)(resources.GetObject("tsmFilterClear.Image")));
            this.tsmFilterClear.Name = "tsmFilterClear";
            this.tsmFilterClear.ShortcutKeys = Keys.Control | Keys.Shift | Keys.C;
            this.tsmFilterClear.Size = new Size(202, 22);
            this.tsmFilterClear.Text = "Clear filter";
            this.tsmFilterClear.Click += new EventHandler(this.tsmFilterClear_Click);
            // 
            // tsbFind
            // 
            this.tsbFind.Image = ((Image)(resources.GetObject("tsbFind.Image")));
            this.tsbFind.ImageTransparentColor = Color.Magenta;
            this.tsbFind.Name = "tsbFind";
            this.tsbFind.Size = new Size(34, 35);
            this.tsbFind.Text = "Find";
            this.tsbFind.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tsbFind.Click += new EventHandler(this.tsbFind_Click);
            // 
            // tssScheduler
            // 
            this.tssScheduler.Name = "tssScheduler";
            this.tssScheduler.Size = new Size(6, 38);
            // 
            // tsbSchedule
            // 
            this.tsbSchedule.Image = ((Image)(resources.GetObject("tsbSchedule.Image")));
            this.tsbSchedule.ImageTransparentColor = Color.Magenta;
            this.tsbSchedule.Name = "tsbSchedule";
            this.tsbSchedule.Size = new Size(59, 35);
            this.tsbSchedule.Text = "Schedule";
            this.tsbSchedule.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tsbSchedule.Visible = false;
            this.tsbSchedule.Click += new EventHandler(this.tsbSchedule_Click);
            // 
            // tsbBatchDataAmending
            // 
            this.tsbBatchDataAmending.Image = ((Image)(resources.GetObject("tsbBatchDataAmending.Image")));
            this.tsbBatchDataAmending.ImageTransparentColor = Color.Magenta;
            this.tsbBatchDataAmending.Name = "tsbBatchDataAmending";
            this.tsbBatchDataAmending.Size = new Size(91, 35);
            this.tsbBatchDataAmending.Text = "data amending";
            this.tsbBatchDataAmending.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tsbBatchDataAmending.Visible = false;
            this.tsbBatchDataAmending.Click += new EventHandler(this.tsbBatchDataAmending_Click);
            // 
            // tssSeparator
            // 
            this.tssSeparator.Name = "tssSeparator";
            this.tssSeparator.Size = new Size(6, 38);
            // 
            // tsbSelect
            // 
            this.tsbSelect.Image = ((Image)(resources.GetObject("tsbSelect.Image")));
            this.tsbSelect.ImageTransparentColor = Color.Magenta;
            this.tsbSelect.Name = "tsbSelect";
            this.tsbSelect.Size = new Size(42, 35);
            this.tsbSelect.Text = "Select";
            this.tsbSelect.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tsbSelect.Click += new EventHandler(this.tsbSelect_Click);
            // 
            // tsbExport
            // 
            this.tsbExport.Image = ((Image)(resources.GetObject("tsbExport.Image")));
            this.tsbExport.ImageTransparentColor = Color.Magenta;
            this.tsbExport.Name = "tsbExport";
            this.tsbExport.Size = new Size(45, 35);
            this.tsbExport.Text = "Export";
            this.tsbExport.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tsbExport.Click += new EventHandler(this.tsbExport_Click);
            // 
            // tsbCopy
            // 
            this.tsbCopy.Image = TelreTia.Common.Editors.Properties.Resources.export1;
            this.tsbCopy.ImageTransparentColor = Color.Magenta;
            this.tsbCopy.Name = "tsbCopy";
            this.tsbCopy.Size = new Size(39, 35);
            this.tsbCopy.Text = "Copy";
            this.tsbCopy.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tsbCopy.Visible = false;
            this.tsbCopy.Click += new EventHandler(this.tsbCopy_Click);
            // 
            // tsbPrint
            // 
            this.tsbPrint.Image = ((Image)(resources.GetObject("tsbPrint.Image")));
            this.tsbPrint.ImageTransparentColor = Color.Magenta;
            this.tsbPrint.Name = "tsbPrint";
            this.tsbPrint.Size = new Size(36, 35);
            this.tsbPrint.Text = "Print";
            this.tsbPrint.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tsbPrint.Visible = false;
            this.tsbPrint.Click += new EventHandler(this.tsbPrint_Click);
            // 
            // tsbMerge
            // 
            this.tsbMerge.Image = ((Image)(resources.GetObject("tsbMerge.Image")));
            this.tsbMerge.ImageTransparentColor = Color.Magenta;
            this.tsbMerge.Name = "tsbMerge";
            this.tsbMerge.Size = new Size(45, 35);
            this.tsbMerge.Text = "Merge";
            this.tsbMerge.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tsbMerge.Visible = false;
            this.tsbMerge.Click += new EventHandler(this.tsbMerge_Click);
            // 
            // tsbAdjust
            // 
            this.tsbAdjust.Image = TelreTia.Common.Editors.Properties.Resources.add_document;
            this.tsbAdjust.ImageTransparentColor = Color.Magenta;
            this.tsbAdjust.Name = "tsbAdjust";
            this.tsbAdjust.Size = new Size(45, 35);
            this.tsbAdjust.Text = "Adjust";
            this.tsbAdjust.TextImageRelation = TextImageRelation.ImageAboveText;
            this.tsbAdjust.Visible = false;
            this.tsbAdjust.Click += new EventHandler(this.tsbAdjust_Click);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new ToolStripItem[] {
            this.columnsToolStripMenuItem,
            this.saveLayoutToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new Size(135, 48);
            // 
            // columnsToolStripMenuItem
            // 
            this.columnsToolStripMenuItem.Name = "columnsToolStripMenuItem";
            this.columnsToolStripMenuItem.Size = new Size(134, 22);
            this.columnsToolStripMenuItem.Text = "Columns...";
            this.columnsToolStripMenuItem.Click += new EventHandler(this.columnsToolStripMenuItem_Click);
            // 
            // saveLayoutToolStripMenuItem
            // 
            this.saveLayoutToolStripMenuItem.Name = "saveLayoutToolStripMenuItem";
            this.saveLayoutToolStripMenuItem.Size = new Size(134, 22);
            this.saveLayoutToolStripMenuItem.Text = "Save layout";
            this.saveLayoutToolStripMenuItem.Click += new EventHandler(this.saveLayoutToolStripMenuItem_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewTextBoxColumn1.DataPropertyName = "ID";
            this.dataGridViewTextBoxColumn1.Frozen = true;
            this.dataGridViewTextBoxColumn1.HeaderText = "ID";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Visible = false;
            this.dataGridViewTextBoxColumn1.Width = 5;
            // 
            // SelectorControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoValidate = AutoValidate.EnableAllowFocusChange;
            this.Controls.Add(this.tsc);
            this.Name = "SelectorControl";
            this.Size = new Size(337, 377);
            this.Load += new EventHandler(this.SelectorControl_Load);
            this.Layout += new LayoutEventHandler(this.SelectorControl_Layout);
            this.tsc.BottomToolStripPanel.ResumeLayout(false);
            this.tsc.BottomToolStripPanel.PerformLayout();
            this.tsc.ContentPanel.ResumeLayout(false);
            this.tsc.TopToolStripPanel.ResumeLayout(false);
            this.tsc.TopToolStripPanel.PerformLayout();
            this.tsc.ResumeLayout(false);
            this.tsc.PerformLayout();
            this.ss.ResumeLayout(false);
            this.ss.PerformLayout();
            this.tlpContent.ResumeLayout(false);
            this.pnlFilter.ResumeLayout(false);
            ((ISupportInitialize)(this.dgList)).EndInit();
            this.tsMenu.ResumeLayout(false);
            this.tsMenu.PerformLayout();
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
