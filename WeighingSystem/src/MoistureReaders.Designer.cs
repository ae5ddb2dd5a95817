namespace Weighing_System
{
    partial class MoistureReaders
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MoistureReaders));
            this.lvwMoistureReaders = new TelreTia.Common.UIControls.ListViewDoubleBuffered();
            this.colStatus = new System.Windows.Forms.ColumnHeader();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colMessage = new System.Windows.Forms.ColumnHeader();
            this.imgLst = new System.Windows.Forms.ImageList(this.components);
            this.batcherMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.abortBatchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pauseBatchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.changeStorageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imgListBatcher = new System.Windows.Forms.ImageList(this.components);
            this.batcherMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvwMoistureReaders
            // 
            this.lvwMoistureReaders.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.lvwMoistureReaders.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colStatus,
            this.colName,
            this.colMessage});
            this.lvwMoistureReaders.Cursor = System.Windows.Forms.Cursors.Default;
            this.lvwMoistureReaders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwMoistureReaders.FullRowSelect = true;
            this.lvwMoistureReaders.Location = new System.Drawing.Point(0, 0);
            this.lvwMoistureReaders.MultiSelect = false;
            this.lvwMoistureReaders.Name = "lvwMoistureReaders";
            this.lvwMoistureReaders.Size = new System.Drawing.Size(421, 97);
            this.lvwMoistureReaders.SmallImageList = this.imgLst;
            this.lvwMoistureReaders.TabIndex = 0;
            this.lvwMoistureReaders.UseCompatibleStateImageBehavior = false;
            this.lvwMoistureReaders.View = System.Windows.Forms.View.Details;
            this.lvwMoistureReaders.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwScales_ColumnClick);
            // 
            // colStatus
            // 
            this.colStatus.Text = "Status";
            this.colStatus.Width = 83;
            // 
            // colName
            // 
            this.colName.Text = "Name";
            this.colName.Width = 125;
            // 
            // colMessage
            // 
            this.colMessage.Text = "Message";
            this.colMessage.Width = 150;
            // 
            // imgLst
            // 
            this.imgLst.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgLst.ImageStream")));
            this.imgLst.TransparentColor = System.Drawing.Color.Transparent;
            this.imgLst.Images.SetKeyName(0, "Disconnected.png");
            this.imgLst.Images.SetKeyName(1, "Stable.png");
            this.imgLst.Images.SetKeyName(2, "Unstable.png");
            this.imgLst.Images.SetKeyName(3, "Overloaded.png");
            this.imgLst.Images.SetKeyName(4, "Working.png");
            this.imgLst.Images.SetKeyName(5, "Ready.png");
            this.imgLst.Images.SetKeyName(6, "gear_pause.png");
            this.imgLst.Images.SetKeyName(7, "gear_load.png");
            this.imgLst.Images.SetKeyName(8, "gear_unload.png");
            this.imgLst.Images.SetKeyName(9, "gear_ok.png");
            this.imgLst.Images.SetKeyName(10, "stop.png");
            // 
            // batcherMenu
            // 
            this.batcherMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.abortBatchToolStripMenuItem,
            this.pauseBatchToolStripMenuItem,
            this.toolStripSeparator1,
            this.changeStorageToolStripMenuItem});
            this.batcherMenu.Name = "batcherMenu";
            this.batcherMenu.Size = new System.Drawing.Size(158, 76);
            // 
            // abortBatchToolStripMenuItem
            // 
            this.abortBatchToolStripMenuItem.Image = global::Weighing_System.Properties.Resources.Reset;
            this.abortBatchToolStripMenuItem.Name = "abortBatchToolStripMenuItem";
            this.abortBatchToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.abortBatchToolStripMenuItem.Text = "Stop batch";
            // 
            // pauseBatchToolStripMenuItem
            // 
            this.pauseBatchToolStripMenuItem.Image = global::Weighing_System.Properties.Resources.Pause;
            this.pauseBatchToolStripMenuItem.Name = "pauseBatchToolStripMenuItem";
            this.pauseBatchToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.pauseBatchToolStripMenuItem.Text = "Pause batch";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(154, 6);
            // 
            // changeStorageToolStripMenuItem
            // 
            this.changeStorageToolStripMenuItem.Image = global::Weighing_System.Properties.Resources.Data1;
            this.changeStorageToolStripMenuItem.Name = "changeStorageToolStripMenuItem";
            this.changeStorageToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.changeStorageToolStripMenuItem.Text = "Change storage";
            // 
            // imgListBatcher
            // 
            this.imgListBatcher.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgListBatcher.ImageStream")));
            this.imgListBatcher.TransparentColor = System.Drawing.Color.Transparent;
            this.imgListBatcher.Images.SetKeyName(0, "Pause.png");
            this.imgListBatcher.Images.SetKeyName(1, "Play.png");
            // 
            // MoistureReaders
            // 
            this.AllowedStates = ((TelreTia.Common.UIControls.ContentStates)((((TelreTia.Common.UIControls.ContentStates.Float | TelreTia.Common.UIControls.ContentStates.DockLeft)
            | TelreTia.Common.UIControls.ContentStates.DockRight)
            | TelreTia.Common.UIControls.ContentStates.DockTop)
            | TelreTia.Common.UIControls.ContentStates.DockBottom));
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(421, 97);
            this.Controls.Add(this.lvwMoistureReaders);
            this.HideOnClose = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MoistureReaders";
            this.TabText = "Moisture Readers";
            this.Text = "Moisture Readers";
            this.Load += new System.EventHandler(this.MoistureReaders_Load);
            this.Shown += new System.EventHandler(this.MoistureReaders_Shown);
            this.batcherMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private TelreTia.Common.UIControls.ListViewDoubleBuffered lvwMoistureReaders;
        private System.Windows.Forms.ColumnHeader colStatus;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ImageList imgLst;
        private System.Windows.Forms.ContextMenuStrip batcherMenu;
        private System.Windows.Forms.ToolStripMenuItem pauseBatchToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem changeStorageToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem abortBatchToolStripMenuItem;
        private System.Windows.Forms.ImageList imgListBatcher;
        private System.Windows.Forms.ColumnHeader colMessage;
    }
}
