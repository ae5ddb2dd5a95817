/*
 * Binds a multi-line text box to the notes of the assigned order. Assigning Order loads the text
 * through ReadNotes. After that, every edit writes the text back through WriteNotes and raises
 * ObjectChanged. Derived classes can override the two virtual methods to read and store the text
 * elsewhere.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;

namespace TelreTia.Common.Editors
{
    /// <summary>The order's notes (Order.Notes), edited in a multi-line box.</summary>
    public class OrderNotes : UserControl, IUICustomize
    {
        /// <summary>
        /// ReadNotes and WriteNotes dereference this field, so the Order setter needs a non-null
        /// order.
        /// </summary>
        private Order m_Order = null;
        protected Label lblNotes;
        protected TextBox txtNotes;

        public event EventHandler ObjectChanged;
        public event MessageEventHandler ShowMessage;

        public OrderNotes()
        {
            lblNotes = new Label { Dock = DockStyle.Top, Height = 20, TextAlign = ContentAlignment.MiddleLeft, BackColor = SystemColors.GradientActiveCaption };
            txtNotes = new TextBox { Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical, AcceptsReturn = true };
            Controls.Add(txtNotes);
            Controls.Add(lblNotes);
            Size = new Size(300, 90);
            UpdateLanguage();
        }

        public Order Order
        {
            get { return m_Order; }
            set
            {
                m_Order = value;
                // The handler is detached while the text is loaded, so the programmatic change
                // neither writes back nor raises ObjectChanged. Removing it before adding also
                // keeps it from being attached twice when Order is assigned again.
                txtNotes.TextChanged -= new EventHandler(txtNotes_TextChanged);
                txtNotes.Text = ReadNotes();
                txtNotes.TextChanged += new EventHandler(txtNotes_TextChanged);
            }
        }

        protected virtual string ReadNotes()
        {
            return m_Order.Notes;
        }

        protected virtual void WriteNotes(string notes)
        {
            m_Order.Notes = notes;
        }

        private void txtNotes_TextChanged(object sender, EventArgs e)
        {
            // The order is updated on every keystroke, with no separate save step.
            WriteNotes(txtNotes.Text);
            if (ObjectChanged != null)
                ObjectChanged(this, new EventArgs());
        }

        internal void DisableInputControls(bool disabled)
        {
            // ReadOnly keeps the notes visible and selectable while blocking edits, so TextChanged
            // cannot fire from typing.
            txtNotes.ReadOnly = disabled;
        }

        /// <summary>A Text set on the control replaces the default caption.</summary>
        public virtual void UpdateLanguage()
        {
            lblNotes.Text = string.IsNullOrEmpty(Text) ? Properties.Resources.Notes : Text;
        }

        public void UpdateMU() { }

        public void UpdatePrices() { }

        public void UpdateSecurity() { }
    }
}
