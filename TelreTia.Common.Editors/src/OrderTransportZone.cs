/*
 * Edits an order's transport zone, km value and fixed-price flag. The Order setter detaches the
 * change handlers, scopes the selector to the order's department company, copies order state into
 * the controls through ObjectToControl, then reattaches the handlers, so loading never writes back
 * to the order. Choosing a zone stores it and its derived km on the order. Typing free text with
 * no selected zone is read as a km value, where a "+" or "fp" prefix also sets fixed price. Edits
 * through these handlers raise ObjectChanged.
 */
using System;
using System.Windows.Forms;
using TelreTia.Common.BusinessObjects;
using TelreTia.Common.UIControls;
using System.Globalization;
using TelreTia.Common.Editors.Properties;

namespace TelreTia.Common.Editors
{
    public partial class OrderTransportZone : UserControl, IUICustomize
    {
        public OrderTransportZone()
            : base()
        {
            InitializeComponent();
        }

        public event EventHandler ObjectChanged;

        #region Code to show
        //Order
        private Order m_Order = null;

        public Order Order
        {
            get
            {
                return m_Order;
            }
            set
            {
                // The value, its Department, Company and Zone are all dereferenced, so none may be
                // null.
                m_Order = value;

                //Initialize
                transportZonesQuickSelector.SelectedObjectChanged -= new EventHandler(TransportZoneChanged);
                // Detaching first stops ObjectToControl's assignments from firing the handlers and
                // writing back to the order.
                chkFixedPrice.CheckedChanged -= new EventHandler(chkFixedPrice_CheckedChanged);

                //Objects
                transportZonesQuickSelector.ParentObject = m_Order.Department.Company;

                ObjectToControl();
                transportZonesQuickSelector.SelectedObjectChanged += new EventHandler(TransportZoneChanged);
                chkFixedPrice.CheckedChanged += new EventHandler(chkFixedPrice_CheckedChanged);
            }
        }
        //Order
        #endregion

        #region private Events

        #region Methods
        private void ObjectToControl()
        {
            txtKm.MaskedDecimalDigits = EDLibrary.DefaultCurrencyDecimals;
            transportZonesQuickSelector.SelectedObject = m_Order.Zone;
            txtZoneName.Text = m_Order.Zone.IsNew ? string.Empty : m_Order.Zone.Name;
            // ZoneKm is stored as invariant text and shown in the current culture, so "12.5"
            // appears as "12,5" under a comma-decimal culture. Non-numeric text shows as empty.
            txtKm.Text = !EDLibrary.IsNumericFromInvariant(m_Order.ZoneKm) ? string.Empty : Convert.ToDecimal(m_Order.ZoneKm, CultureInfo.InvariantCulture).ToString();
            chkFixedPrice.Checked = m_Order.FixedPrice;
            // Fixed price can only be toggled while the order's zone IsNew.
            chkFixedPrice.Enabled = m_Order.Zone.IsNew;
        }

        private void TransportZoneChanged(object sender, EventArgs e)
        {
            //Select transport zone
            transportZonesQuickSelector.SelectedObjectChanged -= new EventHandler(TransportZoneChanged);
            // The handler is detached so the selector updates made in ObjectToControl do not
            // re-enter this method.
            m_Order.Zone = transportZonesQuickSelector.SelectedObject as TransportZone;
            m_Order.ZoneKm = m_Order.GetTransportZonePrice(m_Order.Zone).ToString(CultureInfo.InvariantCulture);
            // A price of exactly "0" is stored as empty, so the km box shows blank.
            if (m_Order.ZoneKm == "0") m_Order.ZoneKm = string.Empty;

            ObjectToControl();

            // This runs after ObjectToControl, so the checkbox handler is attached and clearing it
            // also writes FixedPrice and raises ObjectChanged.
            if (!m_Order.Zone.IsNew | (m_Order.Zone.IsNew & string.IsNullOrEmpty(m_Order.ZoneKm))) chkFixedPrice.Checked = false;
            chkFixedPrice.Enabled = m_Order.Zone.IsNew;

            if (ObjectChanged != null) ObjectChanged(this, null);
            // Removing before adding leaves exactly one subscription.
            transportZonesQuickSelector.SelectedObjectChanged -= new EventHandler(TransportZoneChanged);
            transportZonesQuickSelector.SelectedObjectChanged += new EventHandler(TransportZoneChanged);
        }

        private void transportZonesQuickSelector_TextChanged(object sender, EventArgs e)
        {
            //km or fixed price
            if ((transportZonesQuickSelector.Text.Length > 0) & (transportZonesQuickSelector.SelectedObject == null))
            {
                // For example, "+12" or "FP12" checks fixed price, and both put "12" in the km
                // box.
                chkFixedPrice.Checked = transportZonesQuickSelector.Text.StartsWith("+") | transportZonesQuickSelector.Text.ToLower().StartsWith("fp");
                txtZoneName.Text = m_Order.Zone.IsNew ? string.Empty : m_Order.Zone.Name;
                txtKm.Text = transportZonesQuickSelector.Text.ToLower().Replace("+", string.Empty).Replace("fp", string.Empty);

                try
                {
                    // decimal.Parse uses the current culture. The result is stored as invariant
                    // text, and unparsable input leaves ZoneKm empty.
                    m_Order.ZoneKm = decimal.Parse(txtKm.Text).ToString(CultureInfo.InvariantCulture);
                }
                catch
                {
                    m_Order.ZoneKm = string.Empty;
                }

                if (ObjectChanged != null) ObjectChanged(this, null);
            }
        }

        #endregion

        #endregion

        #region IUICustomize Members
        public event MessageEventHandler ShowMessage;

        public void UpdateLanguage()
        {
            // A non-empty Text on the control overrides the header. Otherwise WeighingSystem shows
            // miles and other applications show km.
            lblZone.Text = string.IsNullOrEmpty(Text)
                      ? (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem) ? Resources.ZoneMi : Resources.ZoneKM
                      : Text;
            lblZoneName.Text = Resources.Name;
            lblKm.Text = (EDLibrary.CurrentApplication == TelreTiaApplications.WeighingSystem) ? Resources.Mi : Resources.Km;
            chkFixedPrice.Text = Resources.FixedPrice;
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

        internal void DisableInputControls(bool disabled)
        {
            // Re-enabling also enables the checkbox even when the zone is not new.
            transportZonesQuickSelector.Enabled = chkFixedPrice.Enabled = !disabled;
        }
        #endregion

        #region chkFixedPrice
        private void chkFixedPrice_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                if (FindForm() == null) return;
                // Enter moves focus to the next tab stop after this control, wrapping around the
                // form, and is marked handled.
                FindForm().SelectNextControl(this, true, true, true, true);
                e.Handled = true;
            }
        }

        private void chkFixedPrice_CheckedChanged(object sender, EventArgs e)
        {
            // This also fires on programmatic changes made while the handler is attached.
            m_Order.FixedPrice = chkFixedPrice.Checked;

            if (ObjectChanged != null) ObjectChanged(this, null);
        }
        #endregion
    }
}
