/*
 * Edits an order's trailer tag, make and model through three text boxes. Setting Order fills the
 * boxes with their handlers detached, then attaches them again. After that, each text change
 * copies all three boxes into the order and raises ObjectChanged. DisableInputControls enables the
 * boxes only when an order is set and it is valid to close.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;
using TelreTia.Common.Editors.Properties;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// Panel for the trailer's tag number, make and model on an order. Edits go straight into the
    /// order.
    /// </summary>
    public class OrderTrailer : UserControl, IUICustomize
    {
        private GenericCollection colProjectTypes;
        private Panel pnlNotes;
        private Label lblTrailer;
        private ContextMenuStrip cmNotes;
        private InputTextBox txtTrailerMake;
        private InputTextBox txtTrailerTag;
        private InputTextBox txtTrailerModel;
        private Label lblModel;
        private Label lblMake;
        private Label lblTag;

        public event EventHandler ObjectChanged;
        public event EventHandler NotesTrailerChanged;

        /// <summary>
        /// TextChanged returns early while this is null, so text entered before an order is set is
        /// not stored.
        /// </summary>
        private Order m_Order = null;

        private IContainer components = null;

        public OrderTrailer()
        {
            InitializeComponent();
        }

        public Order Order
        {
            get { return m_Order; }
            set
            {
                // InitializeComponent already hooks these. Removing them before adding keeps
                // exactly one subscription each, and filling the boxes with the handlers off does
                // not write back or raise ObjectChanged.
                txtTrailerMake.TextChanged -= new System.EventHandler(TextChanged);
                txtTrailerTag.TextChanged -= new System.EventHandler(TextChanged);
                txtTrailerModel.TextChanged -= new System.EventHandler(TextChanged);


                m_Order = value;
                ObjectToControl();
                
                txtTrailerMake.TextChanged += new System.EventHandler(TextChanged);
                txtTrailerTag.TextChanged += new System.EventHandler(TextChanged);
                txtTrailerModel.TextChanged += new System.EventHandler(TextChanged);
            
                    
            }
        }

        /// <summary>
        /// With the handlers attached, the first assignment here would run ControlToObject and
        /// write the model and tag boxes, which are not yet loaded, over the order's values.
        /// </summary>
        private void ObjectToControl()
        {
            txtTrailerMake.Text = m_Order.TrailerMake;
            txtTrailerModel.Text = m_Order.TrailerModel;
            txtTrailerTag.Text = m_Order.TrailerTag;
        }

        /// <summary>
        /// All three fields are written whichever box changed, so the order always mirrors the
        /// whole panel.
        /// </summary>
        private void ControlToObject()
        {
            m_Order.TrailerMake = txtTrailerMake.Text;
            m_Order.TrailerModel = txtTrailerModel.Text;
            m_Order.TrailerTag = txtTrailerTag.Text;
        }

        #region Events

        private void TextChanged(object sender, EventArgs e)
        {
            // All three fields are copied back on any single change.
            if (m_Order == null)
                return;
            ControlToObject();
            // Fires on every text change, once per keystroke, with null EventArgs.
            if (ObjectChanged != null)
                ObjectChanged(this, null);
        }

      
        private void TrailerChanged(object sender, EventArgs e)
        {
            
        }
        #endregion

        internal void DisableInputControls(bool disabled)
        {
            // Even when not disabled, the boxes stay off unless an order is set and IsValidToClose
            // is true.
            txtTrailerModel.Enabled = txtTrailerMake.Enabled = txtTrailerTag.Enabled = !disabled & (m_Order != null && m_Order.IsValidToClose);
        }

        
        #region IUICustomize Members

        public event MessageEventHandler ShowMessage;

        public void UpdateLanguage()
        {
            // A Text set on the control overrides the resource caption.
            this.lblTrailer.Text = string.IsNullOrEmpty(this.Text) ? Resources.TrailerContainer : this.Text;
        }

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

        /// <summary>
        /// cmNotes is created with components as its container, so disposing components also
        /// disposes the context menu.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// The three boxes get their TextChanged handlers here, and the Order setter depends on
        /// removing them. Their TabStop is false, so Tab skips them despite tab indexes 8 to 10.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.pnlNotes = new Panel();
            this.lblModel = new Label();
            this.lblMake = new Label();
            this.lblTag = new Label();
            this.txtTrailerModel = new InputTextBox();
            this.txtTrailerMake = new InputTextBox();
            this.txtTrailerTag = new InputTextBox();
            this.lblTrailer = new Label();
            this.cmNotes = new ContextMenuStrip(this.components);
            this.pnlNotes.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlNotes
            // 
            this.pnlNotes.BorderStyle = BorderStyle.FixedSingle;
            this.pnlNotes.Controls.Add(this.lblModel);
            this.pnlNotes.Controls.Add(this.lblMake);
            this.pnlNotes.Controls.Add(this.lblTag);
            this.pnlNotes.Controls.Add(this.txtTrailerModel);
            this.pnlNotes.Controls.Add(this.txtTrailerMake);
            this.pnlNotes.Controls.Add(this.txtTrailerTag);
            this.pnlNotes.Controls.Add(this.lblTrailer);
            this.pnlNotes.Dock = DockStyle.Fill;
            this.pnlNotes.Location = new Point(0, 0);
            this.pnlNotes.Margin = new Padding(1);
            this.pnlNotes.Name = "pnlNotes";
            this.pnlNotes.Size = new Size(335, 110);
            this.pnlNotes.TabIndex = 15;
            // 
            // lblModel
            // 
            this.lblModel.AutoSize = true;
            this.lblModel.Location = new Point(3, 85);
            this.lblModel.Name = "lblModel";
            this.lblModel.Size = new Size(36, 13);
            this.lblModel.TabIndex = 119;
            this.lblModel.Text = "Model";
            // 
            // lblMake
            // 
            this.lblMake.AutoSize = true;
            this.lblMake.Location = new Point(3, 59);
            this.lblMake.Name = "lblMake";
            this.lblMake.Size = new Size(34, 13);
            this.lblMake.TabIndex = 118;
            this.lblMake.Text = "Make";
            // 
            // lblTag
            // 
            this.lblTag.AutoSize = true;
            this.lblTag.Location = new Point(3, 33);
            this.lblTag.Name = "lblTag";
            this.lblTag.Size = new Size(66, 13);
            this.lblTag.TabIndex = 117;
            this.lblTag.Text = "Tag Number";
            // 
            // txtTrailerModel
            // 
            this.txtTrailerModel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtTrailerModel.BackColor = SystemColors.Window;
            this.txtTrailerModel.DisplayMask = null;
            this.txtTrailerModel.ErrorIconOnLeft = false;
            this.txtTrailerModel.Location = new Point(97, 82);
            this.txtTrailerModel.MaskColor = Color.Yellow;
            this.txtTrailerModel.Masked = Mask.None;
            this.txtTrailerModel.MaskedDecimalDigits = 0;
            this.txtTrailerModel.Name = "txtTrailerModel";
            this.txtTrailerModel.Required = false;
            this.txtTrailerModel.Size = new Size(170, 20);
            this.txtTrailerModel.TabIndex = 10;
            this.txtTrailerModel.TabStop = false;
            this.txtTrailerModel.TextChanged += new System.EventHandler(this.TextChanged);
            // 
            // txtTrailerMake
            // 
            this.txtTrailerMake.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtTrailerMake.BackColor = SystemColors.Window;
            this.txtTrailerMake.DisplayMask = null;
            this.txtTrailerMake.ErrorIconOnLeft = false;
            this.txtTrailerMake.Location = new Point(97, 56);
            this.txtTrailerMake.MaskColor = Color.Yellow;
            this.txtTrailerMake.Masked = Mask.None;
            this.txtTrailerMake.MaskedDecimalDigits = 0;
            this.txtTrailerMake.Name = "txtTrailerMake";
            this.txtTrailerMake.Required = false;
            this.txtTrailerMake.Size = new Size(170, 20);
            this.txtTrailerMake.TabIndex = 9;
            this.txtTrailerMake.TabStop = false;
            this.txtTrailerMake.TextChanged += new System.EventHandler(this.TextChanged);
            // 
            // txtTrailerTag
            // 
            this.txtTrailerTag.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtTrailerTag.BackColor = SystemColors.Window;
            this.txtTrailerTag.DisplayMask = null;
            this.txtTrailerTag.ErrorIconOnLeft = false;
            this.txtTrailerTag.Location = new Point(97, 30);
            this.txtTrailerTag.MaskColor = Color.Yellow;
            this.txtTrailerTag.Masked = Mask.None;
            this.txtTrailerTag.MaskedDecimalDigits = 0;
            this.txtTrailerTag.Name = "txtTrailerTag";
            this.txtTrailerTag.Required = false;
            this.txtTrailerTag.Size = new Size(170, 20);
            this.txtTrailerTag.TabIndex = 8;
            this.txtTrailerTag.TabStop = false;
            this.txtTrailerTag.TextChanged += new System.EventHandler(this.TextChanged);
            // 
            // lblTrailer
            // 
            this.lblTrailer.BackColor = SystemColors.GradientActiveCaption;
            this.lblTrailer.Dock = DockStyle.Top;
            this.lblTrailer.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblTrailer.ForeColor = SystemColors.ActiveCaptionText;
            this.lblTrailer.Location = new Point(0, 0);
            this.lblTrailer.Name = "lblTrailer";
            this.lblTrailer.Size = new Size(333, 24);
            this.lblTrailer.TabIndex = 7;
            this.lblTrailer.Text = "Trailer";
            this.lblTrailer.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // cmNotes
            // 
            this.cmNotes.MaximumSize = new Size(300, 150);
            this.cmNotes.Name = "cmNotes";
            this.cmNotes.ShowImageMargin = false;
            this.cmNotes.Size = new Size(36, 4);
            // 
            // OrderTrailer
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnlNotes);
            this.Name = "OrderTrailer";
            this.Size = new Size(335, 110);
            this.pnlNotes.ResumeLayout(false);
            this.pnlNotes.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
