/*
 * Two numbering sequences, invoice and shipping note, are kept in per-computer app settings that
 * are loaded once when the control is built. Assigning Order fills both boxes, and leaving either
 * box runs UserChangeNumber, which pulls any number outside the allowed window back to the next
 * free one. The host must call ControlToObject to copy the boxes onto the order. For a new order
 * that call also saves the numbers as the new counters, and those saved counters set the lower
 * bound for the next order's proposals.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using TelreTia.Common.BusinessObjects;
using TelreTia.Common.DBEngine;

using TelreTia.Common.Editors.Properties;
using TelreTia.Common.AppManagement;

namespace TelreTia.Common.Editors
{
    /// <summary>
    /// For new orders this proposes the next invoice and shipping note numbers. For existing orders
    /// it shows the stored numbers. For new orders ControlToObject writes the used numbers back as
    /// the current counters.
    /// </summary>
    public class OrderInvoiceShippingNote : System.Windows.Forms.UserControl, TelreTia.Common.Editors.IUICustomize
    {
        #region Control members

        private System.Windows.Forms.Panel pnlProjects;
		private TelreTia.Common.UIControls.InputTextBox txtInvoiceNo;
		private System.Windows.Forms.Label lblInvoiceNo;
		private System.Windows.Forms.Label lblInvoiceShippingNote;
        private TelreTia.Common.UIControls.InputTextBox txtShippingNoteNo;
        private System.Windows.Forms.Label lblShippingNoteNo;
        private System.Windows.Forms.ToolStrip tsOrder;

        public event System.EventHandler ObjectChanged;

		#endregion Control members

		#region Local Members

		private Order m_Order=null;
        /// <summary>
        /// The settings are read once per control and keyed by computer name. Their values are
        /// strings that are compared with "0" and converted with Convert.ToInt32.
        /// </summary>
        private AppSetting m_InvoiceCurrentNumber = DBAccess.GetAppSetting("InvoiceCurrentNumber", 0, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
        /// <summary>
        /// This setting is read and written the same way as the invoice counter above it.
        /// </summary>
        private AppSetting m_ShippingNotesCurrentNumber = DBAccess.GetAppSetting("ShippingNotesCurrentNumber", 0, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
        /// <summary>
        /// The two maximum settings are inclusive upper bounds, used both by the Check methods and
        /// by the last-number warnings in ObjectToControl.
        /// </summary>
        private AppSetting m_InvoiceMaxNumber = DBAccess.GetAppSetting("InvoiceMaxNumber", 0, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
        private AppSetting m_ShippingNotesMaxNumber = DBAccess.GetAppSetting("ShippingNotesMaxNumber", 0, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);

        /// <summary>
        /// Each print status and copies pair is only read in ObjectToControl, where it decides
        /// whether the warning for its sequence can appear.
        /// </summary>
        private AppSetting shippingNotesPrintStatus = DBAccess.GetAppSetting("ShippingNotesPrintStatus", 0, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
        private AppSetting shippingNotesCopies = DBAccess.GetAppSetting("ShippingNotesCopies", 1, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);

        private AppSetting invoicePrintStatus = DBAccess.GetAppSetting("InvoicePrintStatus", 0, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);
        private AppSetting invoiceCopies = DBAccess.GetAppSetting("InvoiceCopies", 1, null, null, null, ManagerLibrary.ComputerNameInRealEnvironment);

        /// <summary>
		/// Requered designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        #endregion Local Members

        #region Constructors / destructor

        public OrderInvoiceShippingNote()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// This runs after InitializeComponent because it writes to labels that
			// InitializeComponent creates.
			UpdateLanguage();

		}

		public Order Order
		{
			get { return m_Order; }
			set 
			{
				m_Order = value;
				// Setting a null order makes m_Order.IsNew throw inside ObjectToControl's try, so
				// the boxes keep their previous text.
				ObjectToControl();
			}
		}
        #endregion Constructors / destructor

		#region Private Methods
		/// <summary>
		/// The proposal is current + 1. For example, current 120 proposes 121. Any failed
		/// conversion is swallowed, leaving the boxes as far as they were filled.
		/// </summary>
		private void ObjectToControl()
		{
            try
            {
                if (m_Order.IsNew)
                {
                    // Convert.ToInt32 turns a null setting value into 0, so an empty counter
                    // proposes 1.
                    txtInvoiceNo.Text = Convert.ToString(Convert.ToInt32(m_InvoiceCurrentNumber.Value) + 1);
                    txtShippingNoteNo.Text = Convert.ToString(Convert.ToInt32(m_ShippingNotesCurrentNumber.Value) + 1);

                    // The limit warning appears only when both the print status and the copies
                    // setting are non-zero.
                    if (invoicePrintStatus.Value != "0" && invoiceCopies.Value != "0")
                    {
                        // The check uses >=, so the warning shows when the proposal reaches the
                        // maximum. With max 121, proposing 121 warns because it is the last number
                        // allowed.
                        if (Convert.ToInt32(txtInvoiceNo.Text) >= Convert.ToInt32(m_InvoiceMaxNumber.Value))
                            MessageBox.Show(Resources.LastInvoiceNo, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    if (shippingNotesPrintStatus.Value != "0" && shippingNotesCopies.Value != "0")
                    {
                        if (Convert.ToInt32(txtShippingNoteNo.Text) >= Convert.ToInt32(m_ShippingNotesMaxNumber.Value))
                            MessageBox.Show(Resources.LastShippingNoteNo, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    // Stored numbers are shown as they are, with no range check against the
                    // current settings.
                    txtInvoiceNo.Text = m_Order.InvoiceNo.ToString();
                    txtShippingNoteNo.Text = m_Order.ShippingNotesNo.ToString();
                }
            }
            catch
            {
            }
		}
        
		/// <summary>
		/// The numbers used by a new order become the new current values, so the next order proposes +1. The order
		/// is assigned before the settings are written, so if the shipping number fails to convert,
		/// the invoice number is already set on the order and neither counter is written. Only
		/// InvalidProgramException is shown to the user; everything else is rethrown.
		/// </summary>
		public void ControlToObject()
		{
            try
            {
                // A non-numeric box throws FormatException, which reaches the else branch below
                // and is rethrown to the caller.
                m_Order.InvoiceNo = Convert.ToInt32(txtInvoiceNo.Text);
                m_Order.ShippingNotesNo = Convert.ToInt32(txtShippingNoteNo.Text);

                // Editing an existing order copies its numbers onto it but leaves both counters
                // untouched.
                if (m_Order.IsNew)
                {
                    m_InvoiceCurrentNumber.Value = txtInvoiceNo.Text;
                    m_ShippingNotesCurrentNumber.Value = txtShippingNoteNo.Text;

                    // The invoice setting is written first, so if that write throws, the shipping
                    // counter keeps its value in memory only.
                    m_InvoiceCurrentNumber.Write();
                    m_ShippingNotesCurrentNumber.Write();
                }

            }
            catch(Exception ep)
            {
                if (ep is System.InvalidProgramException)
                    MessageBox.Show(ep.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    throw ep;
            }
		}

		#endregion Private Methods

		#region IUICustomize
		public event TelreTia.Common.Editors.MessageEventHandler ShowMessage;

        public void UpdateLanguage()
        {
            // An explicit Text on the control replaces the resource caption in the header label.
            lblInvoiceShippingNote.Text = string.IsNullOrEmpty(this.Text) ? Resources.InvoiceShippingNote : this.Text;
                lblInvoiceNo.Text = Resources.InvoiceNo;
                lblShippingNoteNo.Text = Resources.ShippingNoteNo;
        }

		public void UpdateMU()
		{ }
		public void UpdatePrices()
		{ }
		public void UpdateSecurity()
		{ }

        /// <summary>
        /// Existing orders stay locked whatever disabled is. If m_Order is null, the exception is
        /// swallowed after the enabled state has been set.
        /// </summary>
        internal void DisableInputControls(bool disabled)
        {
            try
            {
                // The chained assignment gives both boxes the same enabled state.
                txtInvoiceNo.Enabled = txtShippingNoteNo.Enabled = !disabled;

                if (!m_Order.IsNew)
                {
                    txtInvoiceNo.Enabled = txtShippingNoteNo.Enabled = false;
                }
            }
            catch { }
        }
		#endregion IUICustomize

        /// <summary>
        /// This runs on Validated of either box and rechecks both. A number outside the range is
        /// replaced by current + 1. For example, with current 120 and max 200, both 250 and 100
        /// become 121, while 150 is kept.
        /// </summary>
        private void UserChangeNumber(object sender, EventArgs e)
        {
            try
            {
                // Only the offending box is reset. A counter setting that cannot be converted
                // makes Convert.ToInt32 throw here, and the catch rethrows it out of the Validated
                // handler.
                if (!CheckInvoiceNumber(txtInvoiceNo.Text))
                    txtInvoiceNo.Text = Convert.ToString(Convert.ToInt32(m_InvoiceCurrentNumber.Value) + 1);

                // Both boxes are checked on every Validated event, so leaving either box also
                // corrects the other.
                if (!CheckShippingNoteNumber(txtShippingNoteNo.Text))
                    txtShippingNoteNo.Text = Convert.ToString(Convert.ToInt32(m_ShippingNotesCurrentNumber.Value) + 1);

            }
            catch (Exception ex)
            {
                if (ex is System.InvalidProgramException)
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                else
                    throw ex;
            }
        }

        /// <summary>
        /// Returns true only when number lies in the invoice window from the current counter plus
        /// one up to the maximum.
        /// </summary>
        private bool CheckInvoiceNumber(string number)
        {
            try
            {
                // The valid range is current + 1 through max inclusive. The non-short-circuit |
                // converts both sides. Non-numeric or overflowing input returns false.
                if (Convert.ToInt32(number) > Convert.ToInt32(m_InvoiceMaxNumber.Value) |
                    Convert.ToInt32(number) < Convert.ToInt32(m_InvoiceCurrentNumber.Value) + 1)
                    return false;

                return true;
            }
            catch { return false; }
        }

        private bool CheckShippingNoteNumber(string number)
        {
            try
            {
                // This is the same window rule using the shipping settings. For example, with
                // current 50 and max 60, 51 through 60 pass, while 50 and 61 fail.
                if (Convert.ToInt32(number) > Convert.ToInt32(m_ShippingNotesMaxNumber.Value) |
                    Convert.ToInt32(number) < Convert.ToInt32(m_ShippingNotesCurrentNumber.Value) + 1)
                    return false;

                return true;
            }
            catch {return false;}
        }

        /// <summary>
        /// Only the designer container is disposed here. The AppSetting fields are not released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The header label is added to pnlProjects before tsOrder, so it draws over the toolstrip
        /// at the shared origin. txtShippingNoteNo has TabStop off, so tabbing skips it, and both
        /// boxes route Validated to UserChangeNumber.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlProjects = new System.Windows.Forms.Panel();
            this.lblInvoiceShippingNote = new System.Windows.Forms.Label();
            this.tsOrder = new System.Windows.Forms.ToolStrip();
            this.txtInvoiceNo = new TelreTia.Common.UIControls.InputTextBox();
            this.lblInvoiceNo = new System.Windows.Forms.Label();
            this.txtShippingNoteNo = new TelreTia.Common.UIControls.InputTextBox();
            this.lblShippingNoteNo = new System.Windows.Forms.Label();
            this.pnlProjects.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlProjects
            // 
            this.pnlProjects.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlProjects.Controls.Add(this.lblInvoiceShippingNote);
            this.pnlProjects.Controls.Add(this.tsOrder);
            this.pnlProjects.Controls.Add(this.txtInvoiceNo);
            this.pnlProjects.Controls.Add(this.lblInvoiceNo);
            this.pnlProjects.Controls.Add(this.txtShippingNoteNo);
            this.pnlProjects.Controls.Add(this.lblShippingNoteNo);
            this.pnlProjects.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlProjects.Location = new System.Drawing.Point(0, 0);
            this.pnlProjects.Margin = new System.Windows.Forms.Padding(1);
            this.pnlProjects.Name = "pnlProjects";
            this.pnlProjects.Size = new System.Drawing.Size(241, 148);
            this.pnlProjects.TabIndex = 4;
            // 
            // lblInvoiceShippingNote
            // 
            this.lblInvoiceShippingNote.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.lblInvoiceShippingNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInvoiceShippingNote.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblInvoiceShippingNote.Location = new System.Drawing.Point(0, 0);
            this.lblInvoiceShippingNote.Name = "lblInvoiceShippingNote";
            this.lblInvoiceShippingNote.Size = new System.Drawing.Size(188, 24);
            this.lblInvoiceShippingNote.TabIndex = 1;
            this.lblInvoiceShippingNote.Text = "Invoice / Shipping Note";
            this.lblInvoiceShippingNote.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tsOrder
            // 
            this.tsOrder.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
            this.tsOrder.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsOrder.Location = new System.Drawing.Point(0, 0);
            this.tsOrder.Name = "tsOrder";
            this.tsOrder.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tsOrder.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.tsOrder.Size = new System.Drawing.Size(239, 25);
            this.tsOrder.TabIndex = 129;
            this.tsOrder.Text = "toolStrip1";
            // 
            // txtInvoiceNo
            // 
            this.txtInvoiceNo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtInvoiceNo.BackColor = System.Drawing.SystemColors.Window;
            this.txtInvoiceNo.DisplayMask = null;
            this.txtInvoiceNo.ErrorIconOnLeft = false;
            this.txtInvoiceNo.Location = new System.Drawing.Point(93, 28);
            this.txtInvoiceNo.MaskColor = System.Drawing.Color.Yellow;
            this.txtInvoiceNo.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtInvoiceNo.MaskedDecimalDigits = 0;
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Required = false;
            this.txtInvoiceNo.Size = new System.Drawing.Size(130, 20);
            this.txtInvoiceNo.TabIndex = 0;
            this.txtInvoiceNo.Validated += new System.EventHandler(this.UserChangeNumber);
            // 
            // lblInvoiceNo
            // 
            this.lblInvoiceNo.AutoSize = true;
            this.lblInvoiceNo.Location = new System.Drawing.Point(5, 31);
            this.lblInvoiceNo.Name = "lblInvoiceNo";
            this.lblInvoiceNo.Size = new System.Drawing.Size(60, 13);
            this.lblInvoiceNo.TabIndex = 86;
            this.lblInvoiceNo.Text = "Invoice no.";
            // 
            // txtShippingNoteNo
            // 
            this.txtShippingNoteNo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtShippingNoteNo.BackColor = System.Drawing.SystemColors.Window;
            this.txtShippingNoteNo.DisplayMask = null;
            this.txtShippingNoteNo.ErrorIconOnLeft = false;
            this.txtShippingNoteNo.Location = new System.Drawing.Point(93, 51);
            this.txtShippingNoteNo.MaskColor = System.Drawing.Color.Yellow;
            this.txtShippingNoteNo.Masked = TelreTia.Common.UIControls.Mask.None;
            this.txtShippingNoteNo.MaskedDecimalDigits = 0;
            this.txtShippingNoteNo.Name = "txtShippingNoteNo";
            this.txtShippingNoteNo.Required = false;
            this.txtShippingNoteNo.Size = new System.Drawing.Size(130, 20);
            this.txtShippingNoteNo.TabIndex = 1;
            this.txtShippingNoteNo.TabStop = false;
            this.txtShippingNoteNo.Validated += new System.EventHandler(this.UserChangeNumber);
            // 
            // lblShippingNoteNo
            // 
            this.lblShippingNoteNo.AutoSize = true;
            this.lblShippingNoteNo.Location = new System.Drawing.Point(5, 54);
            this.lblShippingNoteNo.Name = "lblShippingNoteNo";
            this.lblShippingNoteNo.Size = new System.Drawing.Size(90, 13);
            this.lblShippingNoteNo.TabIndex = 125;
            this.lblShippingNoteNo.Text = "Shipping note no.";
            // 
            // OrderInvoiceShippingNote
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlProjects);
            this.Name = "OrderInvoiceShippingNote";
            this.Size = new System.Drawing.Size(241, 148);
            this.pnlProjects.ResumeLayout(false);
            this.pnlProjects.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
