/*
 * Shows the payment choice menu: a logo, four buttons and a cancel picture, each click forwarded
 * as its own public event. Each handler raises its event only when a subscriber is set, passing
 * the menu as sender, and the owner decides what to show next. SetPayButtons shows or hides three
 * of the buttons together.
 */
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.TelreTiaPay;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelreTia.Common.Editors
{
    public class PayMenu : UserControl
    {
        private Panel panel1;
        private Button btnSwipeChip;
        private Button btnHostedPayment;
        private PictureBox pictureBox1;
        private PictureBox pbCancel;
        private Button btnTokenPayment;
        private Button btnAddCardOnFile;

        /// <summary>
        /// These are public delegate fields, not events, so owners assign or combine handlers on
        /// them directly. Each one stays null until an owner sets it.
        /// </summary>
        public EventHandler HostedPaymentClicked = null;
        public EventHandler SwipeChipClicked = null;
        public EventHandler CancelClicked = null;
        public EventHandler TokenPaymentClicked = null;
        public EventHandler AddCardToFileClicked = null;

        private IContainer components = null;

        public PayMenu()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Visible and Enabled are set together for Swipe / Chip, Manual Entry and Card On File.
        /// Add Card To File keeps its current state.
        /// </summary>
        public void SetPayButtons(bool enable)
        {
            btnHostedPayment.Visible = btnHostedPayment.Enabled = enable;
            btnSwipeChip.Visible = btnSwipeChip.Enabled = enable;           
            btnTokenPayment.Enabled = btnTokenPayment.Visible = enable;
        }

        /// <summary>
        /// The Manual Entry button raises HostedPaymentClicked.
        /// </summary>
        private void btnHostedPayment_Click(object sender, EventArgs e)
        {
            // MANUAL ENTRY CLICKED
            if (HostedPaymentClicked != null)
                HostedPaymentClicked(this, e);
        }

        private void btnSwipeChip_Clicked(object sender, EventArgs e)
        {
            // SWIPE/CHIP CLICKED
            if (SwipeChipClicked != null)
                SwipeChipClicked(this, e);
        }

        private void pbCancel_Click(object sender, EventArgs e)
        {
            if (CancelClicked != null)
                CancelClicked(this, e);
        }

        private void btnTokenPayment_Click(object sender, EventArgs e)
        {
            if (TokenPaymentClicked != null)
                TokenPaymentClicked(this, e);
        }

        private void btnAddCardOnFile_Click(object sender, EventArgs e)
        {
            if (AddCardToFileClicked != null)
                AddCardToFileClicked(this, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The buttons stack down from y 237 in the order Swipe / Chip, Card On File, Manual Entry,
        /// Add Card To File. Their TabIndex values follow a different order.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PayMenu));
            this.panel1 = new Panel();
            this.btnAddCardOnFile = new Button();
            this.btnTokenPayment = new Button();
            this.btnHostedPayment = new Button();
            this.btnSwipeChip = new Button();
            this.pbCancel = new PictureBox();
            this.pictureBox1 = new PictureBox();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.pbCancel)).BeginInit();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.LightGray;
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.btnAddCardOnFile);
            this.panel1.Controls.Add(this.btnTokenPayment);
            this.panel1.Controls.Add(this.btnHostedPayment);
            this.panel1.Controls.Add(this.btnSwipeChip);
            this.panel1.Controls.Add(this.pbCancel);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Location = new Point(5, 5);
            this.panel1.Margin = new Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(790, 440);
            this.panel1.TabIndex = 1;
            // 
            // btnAddCardOnFile
            // 
            this.btnAddCardOnFile.BackColor = SystemColors.ButtonFace;
            this.btnAddCardOnFile.FlatAppearance.BorderColor = Color.DarkGray;
            this.btnAddCardOnFile.FlatAppearance.MouseDownBackColor = Color.Silver;
            this.btnAddCardOnFile.FlatAppearance.MouseOverBackColor = Color.FromArgb(64, 64, 64);
            this.btnAddCardOnFile.FlatStyle = FlatStyle.Flat;
            this.btnAddCardOnFile.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnAddCardOnFile.ForeColor = Color.Navy;
            this.btnAddCardOnFile.Location = new Point(250, 384);
            this.btnAddCardOnFile.Name = "btnAddCardOnFile";
            this.btnAddCardOnFile.Size = new Size(300, 40);
            this.btnAddCardOnFile.TabIndex = 4;
            this.btnAddCardOnFile.Text = "Add Card To File";
            this.btnAddCardOnFile.UseVisualStyleBackColor = false;
            this.btnAddCardOnFile.Click += new EventHandler(this.btnAddCardOnFile_Click);
            // 
            // btnTokenPayment
            // 
            this.btnTokenPayment.BackColor = SystemColors.ButtonFace;
            this.btnTokenPayment.FlatAppearance.BorderColor = Color.DarkGray;
            this.btnTokenPayment.FlatAppearance.MouseDownBackColor = Color.Silver;
            this.btnTokenPayment.FlatAppearance.MouseOverBackColor = Color.FromArgb(64, 64, 64);
            this.btnTokenPayment.FlatStyle = FlatStyle.Flat;
            this.btnTokenPayment.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnTokenPayment.ForeColor = Color.Navy;
            this.btnTokenPayment.Location = new Point(250, 283);
            this.btnTokenPayment.Name = "btnTokenPayment";
            this.btnTokenPayment.Size = new Size(300, 40);
            this.btnTokenPayment.TabIndex = 3;
            this.btnTokenPayment.Text = "Card On File";
            this.btnTokenPayment.UseVisualStyleBackColor = false;
            this.btnTokenPayment.Click += new EventHandler(this.btnTokenPayment_Click);
            // 
            // btnHostedPayment
            // 
            this.btnHostedPayment.BackColor = SystemColors.ButtonFace;
            this.btnHostedPayment.FlatAppearance.BorderColor = Color.DarkGray;
            this.btnHostedPayment.FlatAppearance.MouseDownBackColor = Color.Silver;
            this.btnHostedPayment.FlatAppearance.MouseOverBackColor = Color.FromArgb(64, 64, 64);
            this.btnHostedPayment.FlatStyle = FlatStyle.Flat;
            this.btnHostedPayment.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnHostedPayment.ForeColor = Color.Navy;
            this.btnHostedPayment.Location = new Point(250, 329);
            this.btnHostedPayment.Name = "btnHostedPayment";
            this.btnHostedPayment.Size = new Size(300, 40);
            this.btnHostedPayment.TabIndex = 1;
            this.btnHostedPayment.Text = "Manual Entry";
            this.btnHostedPayment.UseVisualStyleBackColor = false;
            this.btnHostedPayment.Click += new EventHandler(this.btnHostedPayment_Click);
            // 
            // btnSwipeChip
            // 
            this.btnSwipeChip.BackColor = SystemColors.ButtonFace;
            this.btnSwipeChip.FlatAppearance.BorderColor = Color.DarkGray;
            this.btnSwipeChip.FlatAppearance.MouseDownBackColor = Color.Silver;
            this.btnSwipeChip.FlatAppearance.MouseOverBackColor = Color.FromArgb(64, 64, 64);
            this.btnSwipeChip.FlatStyle = FlatStyle.Flat;
            this.btnSwipeChip.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnSwipeChip.ForeColor = Color.Navy;
            this.btnSwipeChip.Location = new Point(250, 237);
            this.btnSwipeChip.Name = "btnSwipeChip";
            this.btnSwipeChip.Size = new Size(300, 40);
            this.btnSwipeChip.TabIndex = 0;
            this.btnSwipeChip.Text = "Swipe / Chip";
            this.btnSwipeChip.UseVisualStyleBackColor = false;
            this.btnSwipeChip.Click += new EventHandler(this.btnSwipeChip_Clicked);
            // 
            // pbCancel
            // 
            this.pbCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.pbCancel.BackColor = Color.Transparent;
            this.pbCancel.Image = Properties.Resources.delete_sign_25x25;
            this.pbCancel.Location = new Point(744, 5);
            this.pbCancel.Margin = new Padding(0);
            this.pbCancel.Name = "pbCancel";
            this.pbCancel.Size = new Size(25, 25);
            this.pbCancel.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pbCancel.TabIndex = 2;
            this.pbCancel.TabStop = false;
            this.pbCancel.Click += new EventHandler(this.pbCancel_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Properties.Resources.Telretia_Pay;
            this.pictureBox1.InitialImage = ((Image)(resources.GetObject("pictureBox1.InitialImage")));
            this.pictureBox1.Location = new Point(160, 40);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(485, 140);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // PayMenu
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Silver;
            this.Controls.Add(this.panel1);
            this.Name = "PayMenu";
            this.Size = new Size(800, 450);
            this.panel1.ResumeLayout(false);
            ((ISupportInitialize)(this.pbCancel)).EndInit();
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
