namespace Weighing_System
{
    partial class WelcomeScreen
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WelcomeScreen));
            System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("1. Getting Started", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup2 = new System.Windows.Forms.ListViewGroup("2. How-To Videos", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup3 = new System.Windows.Forms.ListViewGroup("3. Product Information / Support", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("Purchase Weighing Card", 45);
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("Register Product", 3);
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem("Add a New User", 7);
            System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem("Add a New Profile", 8);
            System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem("General Setup", 23);
            System.Windows.Forms.ListViewItem listViewItem6 = new System.Windows.Forms.ListViewItem("Add a New Scale", 13);
            System.Windows.Forms.ListViewItem listViewItem7 = new System.Windows.Forms.ListViewItem("Add a New Weighing", 19);
            System.Windows.Forms.ListViewItem listViewItem8 = new System.Windows.Forms.ListViewItem("Add a New Customer", 14);
            System.Windows.Forms.ListViewItem listViewItem9 = new System.Windows.Forms.ListViewItem("Add a New Vehicle", 41);
            System.Windows.Forms.ListViewItem listViewItem10 = new System.Windows.Forms.ListViewItem("Add a New Product", 35);
            System.Windows.Forms.ListViewItem listViewItem11 = new System.Windows.Forms.ListViewItem("Add a New Card", 20);
            System.Windows.Forms.ListViewItem listViewItem12 = new System.Windows.Forms.ListViewItem("Create a Report", 37);
            System.Windows.Forms.ListViewItem listViewItem13 = new System.Windows.Forms.ListViewItem("Contact Support", 5);
            System.Windows.Forms.ListViewItem listViewItem14 = new System.Windows.Forms.ListViewItem(new string[] {
            "Visit Website"}, 2, System.Drawing.SystemColors.WindowText, System.Drawing.Color.Empty, null);
            System.Windows.Forms.ListViewItem listViewItem15 = new System.Windows.Forms.ListViewItem("About", 1);
            System.Windows.Forms.ListViewItem listViewItem16 = new System.Windows.Forms.ListViewItem("View Settings", 23);
            System.Windows.Forms.ListViewItem listViewItem17 = new System.Windows.Forms.ListViewItem("Add a New Company", 11);
            System.Windows.Forms.ListViewItem listViewItem18 = new System.Windows.Forms.ListViewItem("Add a New Department", 10);
            System.Windows.Forms.ListViewItem listViewItem19 = new System.Windows.Forms.ListViewItem("Add a New Project", 46);
            System.Windows.Forms.ListViewItem listViewItem20 = new System.Windows.Forms.ListViewItem("Add a New Price List", 47);
            this.chkShowAtStartup = new System.Windows.Forms.CheckBox();
            this.WelcomeLVImageList = new System.Windows.Forms.ImageList(this.components);
            this.WelcomeScreenLV = new System.Windows.Forms.ListView();
            this.cmsWelcomeScreen = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmWatchVideo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmAction = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsWelcomeScreen.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkShowAtStartup
            // 
            this.chkShowAtStartup.AutoSize = true;
            this.chkShowAtStartup.Checked = true;
            this.chkShowAtStartup.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowAtStartup.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.chkShowAtStartup.Location = new System.Drawing.Point(0, 391);
            this.chkShowAtStartup.Name = "chkShowAtStartup";
            this.chkShowAtStartup.Size = new System.Drawing.Size(597, 17);
            this.chkShowAtStartup.TabIndex = 0;
            this.chkShowAtStartup.Text = "Show at startup (Welcome Screen can be found in Help, Show Welcome Screen)";
            this.chkShowAtStartup.UseVisualStyleBackColor = true;
            this.chkShowAtStartup.CheckedChanged += new System.EventHandler(this.chkShowAtStartup_CheckedChanged);
            // 
            // WelcomeLVImageList
            // 
            this.WelcomeLVImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("WelcomeLVImageList.ImageStream")));
            this.WelcomeLVImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.WelcomeLVImageList.Images.SetKeyName(0, "TelreTia.jpg");
            this.WelcomeLVImageList.Images.SetKeyName(1, "Info-48.png");
            this.WelcomeLVImageList.Images.SetKeyName(2, "Internet-Explorer-48.png");
            this.WelcomeLVImageList.Images.SetKeyName(3, "Keys-48.png");
            this.WelcomeLVImageList.Images.SetKeyName(4, "Mail-48.png");
            this.WelcomeLVImageList.Images.SetKeyName(5, "Redesign-icon.png");
            this.WelcomeLVImageList.Images.SetKeyName(6, "TelreTia_logo.png");
            this.WelcomeLVImageList.Images.SetKeyName(7, "User-add-48.png");
            this.WelcomeLVImageList.Images.SetKeyName(8, "Users-Group-48.png");
            this.WelcomeLVImageList.Images.SetKeyName(9, "WMP-64.png");
            this.WelcomeLVImageList.Images.SetKeyName(10, "retail-shop-icon.png");
            this.WelcomeLVImageList.Images.SetKeyName(11, "commercial-building-icon.png");
            this.WelcomeLVImageList.Images.SetKeyName(12, "TruckYellow-48x48.png");
            this.WelcomeLVImageList.Images.SetKeyName(13, "scale_icon.svg.png");
            this.WelcomeLVImageList.Images.SetKeyName(14, "boss-icon.png");
            this.WelcomeLVImageList.Images.SetKeyName(15, "Report-48.png");
            this.WelcomeLVImageList.Images.SetKeyName(16, "Truck-48.png");
            this.WelcomeLVImageList.Images.SetKeyName(17, "suppliers_icon.gif");
            this.WelcomeLVImageList.Images.SetKeyName(18, "weight.png");
            this.WelcomeLVImageList.Images.SetKeyName(19, "AddOrder.png");
            this.WelcomeLVImageList.Images.SetKeyName(20, "Card.png");
            this.WelcomeLVImageList.Images.SetKeyName(21, "Client.png");
            this.WelcomeLVImageList.Images.SetKeyName(22, "Close.png");
            this.WelcomeLVImageList.Images.SetKeyName(23, "Configuration.png");
            this.WelcomeLVImageList.Images.SetKeyName(24, "connected_data.jpg");
            this.WelcomeLVImageList.Images.SetKeyName(25, "database2.png");
            this.WelcomeLVImageList.Images.SetKeyName(26, "Email Send.png");
            this.WelcomeLVImageList.Images.SetKeyName(27, "Exit.png");
            this.WelcomeLVImageList.Images.SetKeyName(28, "FinishOrder.png");
            this.WelcomeLVImageList.Images.SetKeyName(29, "Help.png");
            this.WelcomeLVImageList.Images.SetKeyName(30, "Home.ico");
            this.WelcomeLVImageList.Images.SetKeyName(31, "MediaToEmail16.png");
            this.WelcomeLVImageList.Images.SetKeyName(32, "MediaToEmail32.png");
            this.WelcomeLVImageList.Images.SetKeyName(33, "PrinterAndEmail.png");
            this.WelcomeLVImageList.Images.SetKeyName(34, "PrinterStart.png");
            this.WelcomeLVImageList.Images.SetKeyName(35, "Product.png");
            this.WelcomeLVImageList.Images.SetKeyName(36, "ProjectTypes.png");
            this.WelcomeLVImageList.Images.SetKeyName(37, "Reports.png");
            this.WelcomeLVImageList.Images.SetKeyName(38, "Save.png");
            this.WelcomeLVImageList.Images.SetKeyName(39, "SaveAll.png");
            this.WelcomeLVImageList.Images.SetKeyName(40, "TelreTiaRepl.png");
            this.WelcomeLVImageList.Images.SetKeyName(41, "Vehicle.png");
            this.WelcomeLVImageList.Images.SetKeyName(42, "Web.Reports.png");
            this.WelcomeLVImageList.Images.SetKeyName(43, "Weighing.png");
            this.WelcomeLVImageList.Images.SetKeyName(44, "WeighingCard.jpg");
            this.WelcomeLVImageList.Images.SetKeyName(45, "iconCheckout.png");
            this.WelcomeLVImageList.Images.SetKeyName(46, "Bulldozer.png");
            this.WelcomeLVImageList.Images.SetKeyName(47, "Shrinking Money.png");
            // 
            // WelcomeScreenLV
            // 
            this.WelcomeScreenLV.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.WelcomeScreenLV.Alignment = System.Windows.Forms.ListViewAlignment.SnapToGrid;
            this.WelcomeScreenLV.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.WelcomeScreenLV.BackgroundImage = global::Weighing_System.Properties.Resources.new_welcome_bottom;
            this.WelcomeScreenLV.BorderStyle = System.Windows.Forms.BorderStyle.None;
            listViewGroup1.Header = "1. Getting Started";
            listViewGroup1.Name = "GettingStartedGroup";
            listViewGroup2.Header = "2. How-To Videos";
            listViewGroup2.Name = "HowToVideosGroup";
            listViewGroup3.Header = "3. Product Information / Support";
            listViewGroup3.Name = "ProductInfoGroup";
            this.WelcomeScreenLV.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup1,
            listViewGroup2,
            listViewGroup3});
            this.WelcomeScreenLV.HideSelection = false;
            listViewItem1.Group = listViewGroup1;
            listViewItem2.Group = listViewGroup1;
            listViewItem3.Group = listViewGroup1;
            listViewItem4.Group = listViewGroup1;
            listViewItem5.Group = listViewGroup2;
            listViewItem6.Group = listViewGroup2;
            listViewItem7.Group = listViewGroup2;
            listViewItem8.Group = listViewGroup2;
            listViewItem9.Group = listViewGroup2;
            listViewItem10.Group = listViewGroup2;
            listViewItem11.Group = listViewGroup2;
            listViewItem12.Group = listViewGroup2;
            listViewItem13.Group = listViewGroup3;
            listViewItem14.Group = listViewGroup3;
            listViewItem15.Group = listViewGroup3;
            listViewItem16.Group = listViewGroup3;
            listViewItem17.Group = listViewGroup2;
            listViewItem18.Group = listViewGroup2;
            listViewItem19.Group = listViewGroup2;
            listViewItem20.Group = listViewGroup2;
            this.WelcomeScreenLV.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3,
            listViewItem4,
            listViewItem5,
            listViewItem6,
            listViewItem7,
            listViewItem8,
            listViewItem9,
            listViewItem10,
            listViewItem11,
            listViewItem12,
            listViewItem13,
            listViewItem14,
            listViewItem15,
            listViewItem16,
            listViewItem17,
            listViewItem18,
            listViewItem19,
            listViewItem20});
            this.WelcomeScreenLV.LargeImageList = this.WelcomeLVImageList;
            this.WelcomeScreenLV.Location = new System.Drawing.Point(0, 74);
            this.WelcomeScreenLV.Margin = new System.Windows.Forms.Padding(0);
            this.WelcomeScreenLV.Name = "WelcomeScreenLV";
            this.WelcomeScreenLV.Size = new System.Drawing.Size(597, 317);
            this.WelcomeScreenLV.TabIndex = 1;
            this.WelcomeScreenLV.UseCompatibleStateImageBehavior = false;
            this.WelcomeScreenLV.SelectedIndexChanged += new System.EventHandler(this.WelcomeScreenLV_SelectedIndexChanged);
            this.WelcomeScreenLV.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listView1_MouseClick);
            // 
            // cmsWelcomeScreen
            // 
            this.cmsWelcomeScreen.BackColor = System.Drawing.Color.AliceBlue;
            this.cmsWelcomeScreen.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmWatchVideo,
            this.tsmAction});
            this.cmsWelcomeScreen.Name = "cmsWelcomeScreen";
            this.cmsWelcomeScreen.Size = new System.Drawing.Size(156, 48);
            // 
            // tsmWatchVideo
            // 
            this.tsmWatchVideo.Name = "tsmWatchVideo";
            this.tsmWatchVideo.Size = new System.Drawing.Size(155, 22);
            this.tsmWatchVideo.Text = "Watch Video";
            this.tsmWatchVideo.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tsmWatchVide_MouseUp);
            // 
            // tsmAction
            // 
            this.tsmAction.Name = "tsmAction";
            this.tsmAction.Size = new System.Drawing.Size(155, 22);
            this.tsmAction.Text = "Perform Action";
            this.tsmAction.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tsmAction_MouseUp);
            // 
            // WelcomeScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::Weighing_System.Properties.Resources.new_welcome;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(597, 408);
            this.Controls.Add(this.WelcomeScreenLV);
            this.Controls.Add(this.chkShowAtStartup);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "WelcomeScreen";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Welcome Screen";
            this.Load += new System.EventHandler(this.WelcomeScreen_Load);
            this.cmsWelcomeScreen.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox chkShowAtStartup;
        private System.Windows.Forms.ImageList WelcomeLVImageList;
        private System.Windows.Forms.ListView WelcomeScreenLV;
        private System.Windows.Forms.ContextMenuStrip cmsWelcomeScreen;
        private System.Windows.Forms.ToolStripMenuItem tsmWatchVideo;
        private System.Windows.Forms.ToolStripMenuItem tsmAction;
    }
}
