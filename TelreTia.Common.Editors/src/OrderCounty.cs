/*
 * Edits one order's county number in a captioned text box. Setting Order loads CountyNo into the
 * box, and each later edit writes the text back to the order and raises ObjectChanged. The caption
 * comes from the control's Text when that is set, and otherwise from the resources.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;

namespace TelreTia.Common.Editors
{
    /// <summary>The county the load comes from (Order.CountyNo), picked among the post codes' counties.</summary>
    public class OrderCounty : UserControl, IUICustomize
    {
        private Order m_Order = null;
        private Label lblCounty;
        private Label lblCountyNo;
        private InputTextBox txtCountyNo;

        public event EventHandler ObjectChanged;
        public event MessageEventHandler ShowMessage;

        public OrderCounty()
        {
            lblCounty = new Label { Dock = DockStyle.Top, Height = 20, TextAlign = ContentAlignment.MiddleLeft, BackColor = SystemColors.GradientActiveCaption };
            lblCountyNo = new Label { AutoSize = true, Location = new Point(3, 28) };
            txtCountyNo = new InputTextBox { Location = new Point(98, 25), Width = 120 };
            Controls.Add(txtCountyNo);
            Controls.Add(lblCountyNo);
            Controls.Add(lblCounty);
            Size = new Size(240, 52);
            UpdateLanguage();
        }

        public Order Order
        {
            get { return m_Order; }
            set
            {
                // value must not be null, since its CountyNo is read at once.
                m_Order = value;
                // The handler is detached while the box is filled, so loading an order neither
                // writes its CountyNo back nor raises ObjectChanged; before the first Order is set
                // it is not attached at all, so typing then touches no order.
                txtCountyNo.TextChanged -= new EventHandler(txtCountyNo_TextChanged);
                txtCountyNo.Text = m_Order.CountyNo;
                txtCountyNo.TextChanged += new EventHandler(txtCountyNo_TextChanged);
            }
        }

        private void txtCountyNo_TextChanged(object sender, EventArgs e)
        {
            m_Order.CountyNo = txtCountyNo.Text;
            if (ObjectChanged != null)
                ObjectChanged(this, new EventArgs());
        }

        internal void DisableInputControls(bool disabled)
        {
            txtCountyNo.ReadOnly = disabled;
        }

        public void UpdateLanguage()
        {
            // The constructor runs this while Text is still empty, so the resource caption shows
            // until UpdateLanguage is called again after Text is set.
            lblCounty.Text = string.IsNullOrEmpty(Text) ? Properties.Resources.County : Text;
            lblCountyNo.Text = Properties.Resources.CountyNo;
        }

        public void UpdateMU() { }

        public void UpdatePrices() { }

        public void UpdateSecurity() { }
    }
}
